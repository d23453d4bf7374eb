namespace WelveVio
{
    /// <summary>
    /// The server and the clients spell the same change differently; each group shares one value.
    /// </summary>
    public enum dbChangeType
    {
        INSERT = 1, Insert = 1, insert = 1, Added = 1, added = 1, create = 1, ovelseInserted = 1,
        UPDATE = 2, Update = 2, update = 2, Updated = 2, updated = 2, Modified = 2, modified = 2, ovelseUpdated = 2,
        DELETE = 3, Delete = 3, delete = 3, Deleted = 3, deleted = 3, remove = 3, removed = 3, ovelseDeleted = 3,
        // The whole list is read again.
        INIT = 4, RefreshList = 4, Replace = 4, multUpdate = 4, ovelseUpdatedMultiple = 4, ARR_ID_CHANGE = 4, arrIdChanged = 4,
        // A result moved to another target: extraId1 old and extraId2 new target number.
        UPDATE1 = 5, SbChanged = 5, updateSkive = 5,
        updateItem = 6,
        clear = 7
    }

    /// <summary>
    /// The case pairs are different things: Lag is the team, lag a result's team membership;
    /// StartLag the relay, startLag a place in a relay; Arrangement the entity, arrangement an import.
    /// </summary>
    public enum dbObj
    {
        Arrangement, arrangement, bane, baneLok, baneType, Deltaker, distrikt, hovedOvelse, Klasse, klubb, krets,
        Lag, lag, Mklasse, ovelseDef, premiering, PremieringStevne, premieringStevne = PremieringStevne,
        Resultat, ResultatPam, StartLag, startLag, Stevne
    }

    public enum clientType
    {
        nil = 0,
        RES = 1, sfp = 1, sfpTypeMain = 1, inrx = 1,
        ElTgtRest = 2, megalink = 2,
        ElTgtLagvelger = 3, sius = 3, siusRemote = 3,
        sport = 4
    }

    public enum externalViewType { result = 1, sfpTypeResultat = 1, SC1 = 2, sfpTypeStartlag = 2 }

    public enum defaultBtn { YES = 1, NO = 2, No = 2, Knapp_Nr2 = 2, SECOND = 2 }

    public enum cancelOptions { none, cancel }
}
