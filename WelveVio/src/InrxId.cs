/*
 * Fixed text identifiers in GUID form, grouped by name prefix into Live, Klasse, Mklasse and
 * OvelseDef entries. Each member is a static read-only property whose getter returns the same
 * string literal on every call, so nothing here can change at run time. The Klasse, Mklasse and
 * OvelseDef names match the integer codes in ZalnetecLid one for one, with one exception:
 * OvelseDef_SilhuettMix has no integer counterpart. ZalnetecLid's Rangering, BaneType and
 * HovedOvelse groups have no text counterpart here.
 */
namespace WelveVio
{
    /// <summary>
    /// Because these are strings rather than Guid values, they compare as text: an upper-case copy
    /// of the same identifier is not equal under the default ordinal string equality.
    /// </summary>
    public class InrxId
    {
        /// <summary>
        /// Live_inactive, Live_active and Live_active_lock are three distinct literals, so a given
        /// value can match at most one of them.
        /// </summary>
        public static string Live_inactive { get { return "1c7ee0ec-533a-4ab1-855e-b385b4de9717"; } }
        public static string Live_active { get { return "e8f4d19f-dd48-45a1-a448-37917e8180d9"; } }
        public static string Live_active_lock { get { return "304de976-c830-418d-88b3-140bee20174f"; } }

        /// <summary>
        /// Klasse_None is itself a non-empty identifier, so code testing for "no class" has to
        /// compare against it rather than check for null or an empty string.
        /// </summary>
        public static string Klasse_None { get { return "d9acfa9f-3d3d-41a3-96b6-2eefb7fd8e28"; } }
        public static string Klasse_A { get { return "28caea4b-e38c-4ba9-99c4-5e2ae39fb6b7"; } }
        public static string Klasse_B { get { return "659b9346-98a1-4082-a6cc-37cf7289ff52"; } }
        public static string Klasse_C { get { return "d5de38b4-c444-4d41-9612-2ba656dbb9ce"; } }
        public static string Klasse_D { get { return "05a7d140-9f86-4b89-8785-2de4174e4aba"; } }
        public static string Klasse_U16 { get { return "ed2d8f55-a8a4-418e-8a72-13d0970f65e5"; } }
        public static string Klasse_U14 { get { return "3abd7dfc-2ee3-4cb9-bf07-6435fca83c91"; } }
        public static string Klasse_U12 { get { return "6e51f162-b3d9-4128-8bfa-b9c27275567d"; } }
        public static string Klasse_AR { get { return "f1c999dd-6294-4aee-94de-8c6935163237"; } }
        public static string Klasse_Apen_Sr { get { return "bd76dcec-e633-4d43-98e7-d65817bfbc7d"; } }
        public static string Klasse_Apen { get { return "f19f064a-ac07-4e66-9e82-1a42beb6fde1"; } }
        public static string Klasse_Apen_2 { get { return "81ea1b10-f5a2-41cd-bb5b-0b36d84df1f3"; } }
        public static string Klasse_Jr { get { return "8475311f-f1d2-40e0-89d6-797a64b805ec"; } }
        /// <summary>
        /// The eight SH entries, from Klasse_SH1_P1 to Klasse_SH_Apen, bring the Klasse group to 21
        /// members, declared in the same order as ZalnetecLid's Klasse codes.
        /// </summary>
        public static string Klasse_SH1_P1 { get { return "64085a8c-2844-4302-b752-de3b764d5a68"; } }
        public static string Klasse_SH1_P2 { get { return "025ada27-825e-4834-9a1f-56ecdced1340"; } }
        public static string Klasse_SH1_P3 { get { return "86a6f866-1572-4d3e-8aa6-6db8380d7bd8"; } }
        public static string Klasse_SH1_P4 { get { return "8570ee3d-0e05-47de-a8f2-97cd9a5e16b5"; } }
        public static string Klasse_SH1_P5 { get { return "e74ad650-9858-4969-afd3-59b3fee70891"; } }
        public static string Klasse_SH1_P1_J { get { return "3bdf3cdb-2d5f-42d0-898e-07fcd0b25c8f"; } }
        public static string Klasse_SH1_P3_J { get { return "66f228b4-ee33-4dd2-a164-515c760ddc73"; } }
        public static string Klasse_SH_Apen { get { return "26ba13bd-ec6a-4763-b332-58e14d598da6"; } }
        /// <summary>
        /// Mklasse follows the Klasse pattern with its own None value, but U16, U14 and U12 are
        /// listed in descending order here while ZalnetecLid declares them U12 first. Pairing the
        /// two classes by position instead of by name would therefore mismatch those three entries.
        /// </summary>
        public static string Mklasse_None { get { return "7d37cffd-2c7e-459d-8838-0225c3c68606"; } }
        public static string Mklasse_Apen { get { return "ec25a459-6347-4904-b3c5-5c72ea6c3caf"; } }
        public static string Mklasse_M { get { return "77411f62-f563-4eb8-b385-7aadb6350322"; } }
        public static string Mklasse_K { get { return "9d3491af-e386-4031-8cb2-24f5650820d2"; } }
        public static string Mklasse_V55 { get { return "4b718729-7d68-456f-989a-a968f2f0ac3e"; } }
        public static string Mklasse_V65 { get { return "17f49cb6-3730-495b-8225-7398ca8ec171"; } }
        public static string Mklasse_V73 { get { return "744abeb8-9cc0-4385-bbc5-f5983e4d87cb"; } }
        public static string Mklasse_V { get { return "51687b25-d190-4859-973e-f79b21ba91c2"; } }
        public static string Mklasse_Jr { get { return "ebdc6f25-7488-41b2-85ed-9cd800430b39"; } }
        public static string Mklasse_Jm { get { return "4ea5708c-471b-4415-a904-3ffe255e0b6e"; } }
        public static string Mklasse_Jk { get { return "b47dab4d-ad7e-40ba-b3ad-77d6684755d2"; } }
        public static string Mklasse_U { get { return "468bc4a0-f6a3-41f1-9722-fd3f9b7812be"; } }
        public static string Mklasse_U16 { get { return "f909e13a-4aed-4cb6-ae28-b3ee67f5e626"; } }
        public static string Mklasse_U14 { get { return "99ef7732-ff15-48ea-bb0c-4bab5b11eac7"; } }
        public static string Mklasse_U12 { get { return "f656b3e9-c6f6-4a5a-a368-4955d59d4fff"; } }
        public static string Mklasse_SH1_P1 { get { return "1be16be2-3dce-4fa3-965c-55626eb8e0bb"; } }
        public static string Mklasse_SH1_P2 { get { return "27222543-145c-4f7f-804d-7f4eabeb8d3e"; } }
        public static string Mklasse_SH1_P3 { get { return "1feaf159-8689-49f0-bbaf-7c8ff0316a29"; } }
        public static string Mklasse_SH1_P4 { get { return "c3f85704-4aea-4aa1-9e0a-984e91c279a5"; } }
        public static string Mklasse_SH1_P5 { get { return "15bfecba-ceee-42f1-84f0-3e7695294618"; } }
        public static string Mklasse_SH1_P1_J { get { return "4488f650-1740-49d1-a620-100eb021bf0d"; } }
        public static string Mklasse_SH1_P3_J { get { return "5b9cae26-2d40-4d61-8672-ce1a99b3c0b8"; } }
        public static string Mklasse_SH_Apen { get { return "a89d1935-7843-4db5-94f4-2f171d9f37f7"; } }

        /// <summary>
        /// Ten Felt definitions, FeltFin through FeltRevRp; ZalnetecLid numbers the same names
        /// 10101 to 10110 in this order.
        /// </summary>
        public static string OvelseDef_FeltFin { get { return "b60ff1ed-35de-4c9c-8c37-69661c6e8c09"; } }
        public static string OvelseDef_FeltGrov { get { return "c7c83804-b7f8-41e1-a050-e4321f8a3eba"; } }
        public static string OvelseDef_FeltMil { get { return "a73f6930-2bc1-4c12-bd6c-42e41978c217"; } }
        public static string OvelseDef_FeltRev { get { return "c277fdca-2151-4ba3-8557-6895e7f75a3a"; } }
        public static string OvelseDef_FeltSpPist { get { return "51e4d14f-8488-4494-8519-8f326e92074a"; } }
        public static string OvelseDef_FeltSpRev { get { return "beeb2b8f-4f7c-40aa-99a5-f8c7b060ddfc"; } }
        public static string OvelseDef_FeltMag1 { get { return "6f6aa087-9f18-4555-b1f1-3aeeb38247a7"; } }
        public static string OvelseDef_FeltMag2 { get { return "282e9cae-a94d-4aba-915c-6f1702c485f4"; } }
        public static string OvelseDef_FeltMilRp { get { return "441f5f58-b79e-4fba-b19f-605fbd004686"; } }
        public static string OvelseDef_FeltRevRp { get { return "9477b8a0-4da7-49dd-98b1-bbd9f045c34d"; } }

        /// <summary>
        /// Three Fri definitions, matching 10201 to 10203 in ZalnetecLid.
        /// </summary>
        public static string OvelseDef_FriA { get { return "2a99ccc3-066d-464e-b83b-b8f8aa688574"; } }
        public static string OvelseDef_FriB { get { return "0a70d763-fffe-41a3-bdcb-e3b3fc39cae4"; } }
        public static string OvelseDef_FriC { get { return "2f67cc82-feab-445e-8d6a-086ba0aab625"; } }

        /// <summary>
        /// Seven Luft definitions, matching 10301 to 10307 in ZalnetecLid in the same order.
        /// </summary>
        public static string OvelseDef_LuftA40 { get { return "6283b56c-d379-4818-9f1a-940c09bb48b1"; } }
        public static string OvelseDef_LuftA60 { get { return "fbb640cd-9042-439a-a80c-84530229d946"; } }
        public static string OvelseDef_LuftB { get { return "e22ca3d3-7dc7-4638-8fc8-b4c8b3b5f7df"; } }
        public static string OvelseDef_LuftC { get { return "b463d19c-45b9-4b35-9cc2-8f9395d13e2d"; } }
        public static string OvelseDef_LuftD { get { return "2d47b47f-a3da-4ff9-8933-48d2b5b8f012"; } }
        public static string OvelseDef_LuftMix { get { return "90ffaf09-ffa0-4cea-8065-b08f35b7f566"; } }
        public static string OvelseDef_LuftF { get { return "6bf60730-29fb-427e-aa41-7d30a889efc4"; } }

        /// <summary>
        /// OvelseDef_SilhuettMix is the one OvelseDef name here with no integer code in
        /// ZalnetecLid, so a name-based mapping to those integers has no target for it.
        /// </summary>
        public static string OvelseDef_Silhuett { get { return "1bc1b391-367a-41dc-9b21-fa59bae44b95"; } }
        public static string OvelseDef_SilhuettMix { get { return "abecf14c-6ff2-4cd4-8ead-4a94988b616c"; } }
        public static string OvelseDef_Standard { get { return "761f05c4-cb4e-4c81-bb69-9c76656bfbea"; } }

        /// <summary>
        /// Finpistol and Grovpistol pair with 10601 and 10602.
        /// </summary>
        public static string OvelseDef_Finpistol { get { return "c23c4cc2-fc18-4850-92ce-123edc4bbbf1"; } }
        public static string OvelseDef_Grovpistol { get { return "95a2f56b-fc5f-4f60-9079-0a414fed518f"; } }

        /// <summary>
        /// The six Hurtig definitions use the same suffixes as the first six Felt entries (Fin,
        /// Grov, Mil, Rev, SpPist, SpRev) and match 10701 to 10706.
        /// </summary>
        public static string OvelseDef_HurtigFin { get { return "accd2d9c-2df3-424a-89bb-9bf1778d1f78"; } }
        public static string OvelseDef_HurtigGrov { get { return "aaf71907-0357-4416-a8ae-6c06876e6f4e"; } }
        public static string OvelseDef_HurtigMil { get { return "e082b030-9921-4c55-8da7-a4ae40676ddb"; } }
        public static string OvelseDef_HurtigRev { get { return "caab132f-7924-4149-945a-2a95537251d2"; } }
        public static string OvelseDef_HurtigSpPist { get { return "8c79a3ab-8990-481e-a0e5-d2690a405ef1"; } }
        public static string OvelseDef_HurtigSpRev { get { return "bc48c5db-d2a6-4c30-bdfc-241e6badeb6f"; } }

        /// <summary>
        /// Three Nais definitions, matching 10801 to 10803.
        /// </summary>
        public static string OvelseDef_NaisFin { get { return "d636df43-ae0d-47d2-b182-529afe1f8e2f"; } }
        public static string OvelseDef_NaisGrov { get { return "2aadc986-761b-4779-be30-5ed57964e737"; } }
        public static string OvelseDef_NaisLuft { get { return "1cfe58d3-c1ca-4799-a089-02a9a1debcd6"; } }

        /// <summary>
        /// The eight T96 definitions use the same suffix order as the first eight Felt entries and
        /// match 10901 to 10908.
        /// </summary>
        public static string OvelseDef_T96Fin { get { return "4ce4a57d-7264-41b4-96d7-9dd1e11b1fb6"; } }
        public static string OvelseDef_T96Grov { get { return "6d532828-59a4-49dd-a8e4-1db5302edc5a"; } }
        public static string OvelseDef_T96Mil { get { return "ef7fae55-758e-4872-9081-9fc789da22b2"; } }
        public static string OvelseDef_T96Rev { get { return "205e643d-8ed1-4eb7-b7d2-9c88dd0543ff"; } }
        public static string OvelseDef_T96SpPist { get { return "316df1ce-6c5a-4a0d-ba41-c0cf11e9ee07"; } }
        public static string OvelseDef_T96SpRev { get { return "0ee50062-2c54-4cd7-9d8c-c5170eb69c02"; } }
        public static string OvelseDef_T96Mag1 { get { return "de6ac8ca-1021-4102-9132-994fac96d9bd"; } }
        public static string OvelseDef_T96Mag2 { get { return "088b850a-8f76-4793-8845-e660993aa799"; } }

        /// <summary>
        /// OvelseDef_St25mFin is the last entry and the only one in its group, matching 11001.
        /// </summary>
        public static string OvelseDef_St25mFin { get { return "56f34e53-fbca-4557-9572-51514d253d9f"; } }
    }
}
