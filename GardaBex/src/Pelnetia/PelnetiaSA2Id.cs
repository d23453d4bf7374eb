
/*
 * Holds two tables of fixed string ids for the service: PelnetiaSA2Id covers districts, classes
 * and disciplines, and PelnetiaSA2Id_Test repeats only the district names with other values. Every
 * member is a static get-only property that returns a literal, so callers read an id as
 * PelnetiaSA2Id.Name and cannot reassign it. The Klasse and Mklasse values fit
 * CompetitionEvent.classId, and the OvelseDef values fit CompetitionEvent.disciplineId and
 * ExtCompetitionHeatDiscipline.disciplineId, where they are matched by string equality. The two
 * classes share no base type or interface, so choosing between production and test district ids
 * takes an explicit branch in the caller.
 */
namespace GardaBex.Pelnetia
{
    /// <summary>
    /// Fixed identifiers for districts (Krets), classes (Klasse, Mklasse) and disciplines
    /// (OvelseDef) in the service's production data. Each getter returns the same literal on every
    /// call, so values can be compared with plain string equality.
    /// </summary>
    public class PelnetiaSA2Id
    {
        /// <summary>
        /// District ids here differ from those in PelnetiaSA2Id_Test. Sending a production id to
        /// the test service, or the reverse, refers to a district that is not there.
        /// </summary>
        public static string Krets_Ostfold { get { return "71d64744-41e2-4a12-c2c1-08d859126e0a"; } }
        /// <summary>
        /// No two production district ids are equal, so a dictionary built from these values in
        /// either direction, name to id or id to name, gets no duplicate keys and each id maps back
        /// to exactly one district name.
        /// </summary>
        public static string Krets_Akershus { get { return "f3c073e8-0b7f-4de4-c2b0-08d859126e0a"; } }
        public static string Krets_Oslo { get { return "52f2d358-1d50-4d41-c2ba-08d859126e0a"; } }
        public static string Krets_Hedmark { get { return "b71cba91-9898-470f-c2b4-08d859126e0a"; } }
        public static string Krets_Oppland { get { return "9ae2455a-996f-48fb-c2b9-08d859126e0a"; } }
        /// <summary>
        /// These values are properties, not const fields, so they are not compile-time constants
        /// and cannot be used as case labels in a switch; compare them with == or string.Equals
        /// instead.
        /// </summary>
        public static string Krets_Buskerud { get { return "762d8c65-f58f-4625-c2b2-08d859126e0a"; } }
        public static string Krets_Vestfold { get { return "3ed4e203-0cca-435e-c2c0-08d859126e0a"; } }
        public static string Krets_Telemark { get { return "bdc3cc88-52bf-41e4-c2bd-08d859126e0a"; } }
        public static string Krets_AustAgder { get { return "7f5f0897-418d-4ba3-c2b1-08d859126e0a"; } }
        public static string Krets_VestAgder { get { return "91edcc36-bdd6-4a06-c2bf-08d859126e0a"; } }
        /// <summary>
        /// String == is ordinal and case-sensitive, and every id here is written in lowercase, so
        /// an id that arrives in uppercase will not match unless it is normalized first or compared
        /// with StringComparison.OrdinalIgnoreCase.
        /// </summary>
        public static string Krets_Rogaland { get { return "3b444426-1ea5-4c3c-c2af-08d859126e0a"; } }
        public static string Krets_Hordaland { get { return "c8c99a27-51f1-4340-c2b5-08d859126e0a"; } }
        public static string Krets_SognOgFjordane { get { return "67706903-3b5b-4d47-c2bb-08d859126e0a"; } }
        public static string Krets_MoreOgRomsdal { get { return "cc690c60-a753-447f-c2b6-08d859126e0a"; } }
        public static string Krets_SorTrondelag { get { return "0808e8dc-6a2b-41a0-c2bc-08d859126e0a"; } }
        public static string Krets_NordTrondelag { get { return "ab6b44e9-02b2-4bae-c2b7-08d859126e0a"; } }
        public static string Krets_Nordland { get { return "81e0c476-8b86-4793-c2b8-08d859126e0a"; } }
        public static string Krets_Troms { get { return "ee66c84b-4960-46b1-c2be-08d859126e0a"; } }
        /// <summary>
        /// The nineteen district names in this table appear with the same spelling in
        /// PelnetiaSA2Id_Test, so changing a reference from one class to the other compiles without
        /// further edits.
        /// </summary>
        public static string Krets_Finnmark { get { return "dd103fee-d7ed-4751-c2b3-08d859126e0a"; } }
        /// <summary>
        /// The empty string marks "no class" and is no id. Check for it before sending a classId,
        /// and never treat it as a lookup key.
        /// </summary>
        public static string Klasse_None { get { return ""; } }
        /// <summary>
        /// A classId that is null does not equal Klasse_None under ==, because null and the empty
        /// string compare unequal; string.IsNullOrEmpty catches both forms of "no class" in one
        /// check.
        /// </summary>
        public static string Klasse_A { get { return "58d3b4b2-00fc-440f-afd2-5467a1bc0540"; } }
        public static string Klasse_B { get { return "6527835e-00ec-4c09-bd64-1674b90eeab7"; } }
        /// <summary>
        /// Apart from the empty Klasse_None, the Klasse ids are all distinct from one another, so a
        /// reverse lookup limited to this table yields one name per id.
        /// </summary>
        public static string Klasse_C { get { return "21ce170b-bdd2-4c77-8175-1ac76d467733"; } }
        public static string Klasse_D { get { return "e16ec0df-192b-4ef4-9646-630c00f24244"; } }
        public static string Klasse_U16 { get { return "7c856892-d3b2-43a5-966a-0cadea2037b4"; } }
        public static string Klasse_U14 { get { return "7a587af9-1104-4860-bcd8-d77772caeebf"; } }
        public static string Klasse_U12 { get { return "6f0cac88-e826-43b0-984d-f46f457f0146"; } }
        /// <summary>
        /// The Klasse and Mklasse entries with the same suffix hold the same id: Apen, Jr and every
        /// SH entry. The two tables therefore cannot be merged into a map keyed by id without
        /// collisions.
        /// </summary>
        public static string Klasse_AR { get { return "ed167ce1-8373-48b1-865c-997f88f714ca"; } }
        public static string Klasse_Apen { get { return "32c29bc5-d0be-4639-a70f-1b17e886e3cd"; } }
        /// <summary>
        /// Klasse_Apen and Klasse_Apen_2 are separate ids. Code that matches on the Apen value will
        /// not match Apen_2.
        /// </summary>
        public static string Klasse_Apen_2 { get { return "c79fea24-b55d-43d0-50f8-08dd095ef7fe"; } }
        /// <summary>
        /// Klasse_Apen_Sr and Klasse_Apen_2 have no Mklasse entry with the same value, so code that
        /// looks up a Klasse id among the Mklasse values finds no match for these two.
        /// </summary>
        public static string Klasse_Apen_Sr { get { return "f228ac0a-3e20-4c8d-945d-58191bc28079"; } }
        public static string Klasse_Jr { get { return "1668b365-5198-44d4-960f-07ea26d70a2c"; } }
        /// <summary>
        /// Each Klasse_SH entry from here down has an Mklasse entry with the same suffix and the
        /// same literal, so editing one of these strings means editing its partner too, or the pair
        /// stops comparing equal.
        /// </summary>
        public static string Klasse_SH1_P1 { get { return "e7b823fa-2218-49d0-b62a-2a12bb9b35f7"; } }
        public static string Klasse_SH1_P2 { get { return "60d971ed-86dd-45c5-98ca-1b32b2fd7e3a"; } }
        public static string Klasse_SH1_P3 { get { return "0a6cd7f5-7469-4bbb-8a56-1576f9b71f56"; } }
        public static string Klasse_SH1_P4 { get { return "5af7da7f-e1aa-42b7-8c21-e4bf829a5c2d"; } }
        public static string Klasse_SH1_P5 { get { return "ca81900a-b212-49ea-906d-b1ac311e568e"; } }
        public static string Klasse_SH1_P1_J { get { return "fa5b2c27-cfa8-425f-9739-34ed542dca77"; } }
        public static string Klasse_SH1_P3_J { get { return "d920319d-ab79-45dc-bb39-9e261d92dcca"; } }
        public static string Klasse_SH_Apen { get { return "8767d2a4-0467-4891-8e35-74e56a2c8ec2"; } }

        /// <summary>
        /// Mklasse_Apen equals Klasse_Apen, and Mklasse_Jr equals Klasse_Jr. A class id alone does
        /// not tell which table it came from.
        /// </summary>
        public static string Mklasse_None { get { return ""; } }
        /// <summary>
        /// Mklasse_None holds the same empty string as Klasse_None, so the two compare equal and
        /// one null-or-empty check serves both tables.
        /// </summary>
        public static string Mklasse_Apen { get { return "32c29bc5-d0be-4639-a70f-1b17e886e3cd"; } }
        /// <summary>
        /// Mklasse_M through Mklasse_U, except Mklasse_Jr, hold values found nowhere in the Klasse
        /// table, so a classId equal to one of them does not match any Klasse entry.
        /// </summary>
        public static string Mklasse_M { get { return "b216bb32-1afb-464c-adfa-035b054cfa74"; } }
        public static string Mklasse_K { get { return "4c45235a-55cb-47c2-9022-4a132629e538"; } }
        public static string Mklasse_V55 { get { return "e7c374dd-b08f-4f47-88b7-3fb0a0ac9aab"; } }
        public static string Mklasse_V65 { get { return "7217f7aa-902b-4260-8586-2d4c01f5b54c"; } }
        public static string Mklasse_V73 { get { return "c1478c40-8afe-4d7b-a3f3-96d11536f748"; } }
        public static string Mklasse_V { get { return "6d8123e9-0fb6-4e2a-905e-d977ae5e97da"; } }
        public static string Mklasse_Jr { get { return "1668b365-5198-44d4-960f-07ea26d70a2c"; } }
        public static string Mklasse_Jm { get { return "89c28849-bd74-4f8b-8a7c-1b2a491f1ce1"; } }
        public static string Mklasse_Jk { get { return "a520e6a2-38f8-4419-957a-55f2ccc0b1e7"; } }
        public static string Mklasse_U { get { return "f6fe6e92-9561-4685-b281-b5821fce1657"; } }
        public static string Mklasse_SH1_P1 { get { return "e7b823fa-2218-49d0-b62a-2a12bb9b35f7"; } }
        public static string Mklasse_SH1_P2 { get { return "60d971ed-86dd-45c5-98ca-1b32b2fd7e3a"; } }
        public static string Mklasse_SH1_P3 { get { return "0a6cd7f5-7469-4bbb-8a56-1576f9b71f56"; } }
        public static string Mklasse_SH1_P4 { get { return "5af7da7f-e1aa-42b7-8c21-e4bf829a5c2d"; } }
        public static string Mklasse_SH1_P5 { get { return "ca81900a-b212-49ea-906d-b1ac311e568e"; } }
        public static string Mklasse_SH1_P1_J { get { return "fa5b2c27-cfa8-425f-9739-34ed542dca77"; } }
        public static string Mklasse_SH1_P3_J { get { return "d920319d-ab79-45dc-bb39-9e261d92dcca"; } }
        /// <summary>
        /// Within Mklasse the ids are also mutually distinct, apart from the empty Mklasse_None, so
        /// each Mklasse id maps back to a single Mklasse name.
        /// </summary>
        public static string Mklasse_SH_Apen { get { return "8767d2a4-0467-4891-8e35-74e56a2c8ec2"; } }

        /// <summary>
        /// Discipline ids. The values are taken as given by the service, and only equality checks
        /// against Discipline.id are meaningful.
        /// </summary>
        public static string OvelseDef_FeltFin { get { return "8058ce1c-fd4c-41d1-ad35-72db3f9b6c2e"; } }
        /// <summary>
        /// No two OvelseDef ids are equal, so a dictionary keyed by these values, for example one
        /// from disciplineId to a display label, can be filled with Dictionary.Add without a
        /// duplicate-key exception.
        /// </summary>
        public static string OvelseDef_FeltGrov { get { return "13062da9-6280-41ab-9dd5-e7bf3aa00704"; } }
        public static string OvelseDef_FeltMil { get { return "5e666bb9-e59c-4dbd-96e3-c3a825ed8f87"; } }
        public static string OvelseDef_FeltRev { get { return "3a3cc313-9575-4863-b0f3-ca1c3c66336e"; } }
        public static string OvelseDef_FeltSpPist { get { return "5328e2ab-a720-40b9-8d8d-9e594bed3e6a"; } }
        public static string OvelseDef_FeltSpRev { get { return "13ebbe4a-034e-40d2-8008-066c30883212"; } }
        public static string OvelseDef_FeltMag1 { get { return "09430a6b-872e-45e8-aabc-8a86fd0d51c8"; } }
        public static string OvelseDef_FeltMag2 { get { return "532764a5-879c-4e61-bd3c-e235277b2c05"; } }
        public static string OvelseDef_FeltMilRp { get { return "8252e94a-a5a9-49df-fbbc-08dd27e829e1"; } }
        public static string OvelseDef_FeltRevRp { get { return "5eddbd77-ce75-41cb-fbbd-08dd27e829e1"; } }

        /// <summary>
        /// The blank-line groups in this list are layout only; the class exposes no collection per
        /// group, so code that needs, say, every OvelseDef_Fri id must list those properties itself
        /// and update that list whenever a property is added here.
        /// </summary>
        public static string OvelseDef_FriA { get { return "6199111f-86c4-42ea-96d2-65de9852b1a1"; } }
        public static string OvelseDef_FriB { get { return "74a09b7b-3c84-417d-a490-b6adc9c0c3cb"; } }
        public static string OvelseDef_FriC { get { return "13de0fa1-bc1d-456d-2e1a-08dc99266975"; } }
        
        /// <summary>
        /// An id from ExtCompetitionHeatDiscipline.disciplineId is compared against these values
        /// the same way as CompetitionEvent.disciplineId, since both fields are plain strings
        /// holding the same kind of id.
        /// </summary>
        public static string OvelseDef_LuftA40 { get { return "abe7309b-ab21-4860-a6fc-84fafd2a3051"; } }
        public static string OvelseDef_LuftA60 { get { return "fc646721-c2f6-44c8-b333-77c8b7ac7297"; } }
        public static string OvelseDef_LuftB { get { return "1a897a96-9782-485e-8c92-73ee2cc039f2"; } }
        public static string OvelseDef_LuftC { get { return "c422c01f-12f2-46ca-ae71-99eb199d2b86"; } }
        public static string OvelseDef_LuftD { get { return "2ea2fbc0-41d0-4b08-a490-265d3b6d6fc1"; } }
        public static string OvelseDef_LuftMix { get { return "86a93c55-3483-4042-735f-08db1feede7e"; } }
        public static string OvelseDef_LuftF { get { return "d24e04db-d641-4728-2e19-08dc99266975"; } }

        public static string OvelseDef_Silhuett { get { return "3de123d0-b4b1-4181-8009-331cdf6b8a39"; } }
        public static string OvelseDef_SilhuettMix { get { return "4fa17feb-5122-4e0f-9a8f-be07d99910b5"; } }

        /// <summary>
        /// Enumerating this class by reflection over its public static properties returns
        /// districts, classes and disciplines together, including the two empty None values, so a
        /// caller that wants one kind must filter by the name prefix and skip empty strings.
        /// </summary>
        public static string OvelseDef_Standard { get { return "3573e6db-2d45-409d-8902-7d3c3d17edd7"; } }
        public static string OvelseDef_Finpistol { get { return "2c014f8d-5f26-4dbf-81a0-18fb9ca28248"; } }
        public static string OvelseDef_Grovpistol { get { return "b9c94047-9442-45c2-a46c-e90bb0e0b8eb"; } }
        public static string OvelseDef_HurtigFin { get { return "012eb41d-598f-49c9-8c3f-f0dfc6cd616a"; } }
        public static string OvelseDef_HurtigGrov { get { return "2fce2bdb-831c-4ac4-b092-0015cdf1b947"; } }
        public static string OvelseDef_HurtigMil { get { return "6b049787-e6c3-407c-9c6a-3c60d9c7519b"; } }
        public static string OvelseDef_HurtigRev { get { return "1f70e925-336c-4212-81ee-b01c94fd21fa"; } }
        public static string OvelseDef_HurtigSpPist { get { return "e0605831-1a7e-4578-b489-61416e401212"; } }
        public static string OvelseDef_HurtigSpRev { get { return "cf62c1dc-c017-4205-b656-b7c74c190aad"; } }
        public static string OvelseDef_NaisFin { get { return "1df1d8e9-a377-40ef-9456-3bada795e2a2"; } }
        public static string OvelseDef_NaisGrov { get { return "11502d71-bf8c-48d9-952b-73243c540f3e"; } }
        public static string OvelseDef_NaisLuft { get { return "2653db85-81a3-4aa7-83e9-2607563e10da"; } }
        public static string OvelseDef_T96Fin { get { return "dfcbdd6e-da23-4dc0-915f-1b0d378eea13"; } }
        public static string OvelseDef_T96Grov { get { return "d427fbad-041e-432c-b143-5c79fbf68da0"; } }
        public static string OvelseDef_T96Mil { get { return "b13cba97-8014-4262-b01d-c4b36d375e17"; } }
        public static string OvelseDef_T96Rev { get { return "5a191da2-d3cd-4e00-b639-237f152b2c92"; } }
        public static string OvelseDef_T96SpPist { get { return "6f98a93d-d324-4fe0-8dc8-b337970e7459"; } }
        public static string OvelseDef_T96SpRev { get { return "e313369e-a1bd-478f-beed-68faa431086b"; } }
        public static string OvelseDef_T96Mag1 { get { return "fd3d980f-db80-4ec0-a717-b57e1ff8528f"; } }
        public static string OvelseDef_T96Mag2 { get { return "61519ea2-771b-483c-b95e-7e82ab5765cb"; } }
        /// <summary>
        /// A new discipline id needs only one more getter in this block, since PelnetiaSA2Id_Test
        /// has no discipline section to keep in step with it.
        /// </summary>
        public static string OvelseDef_St25mFin { get { return "4d7987bd-1189-4c81-2e1c-08dc99266975"; } }
    }

    /// <summary>
    /// The test counterpart of the district ids only. Class and discipline ids have no separate
    /// test table here, so code using the test service takes those from PelnetiaSA2Id.
    /// </summary>
    public class PelnetiaSA2Id_Test
    {
        /// <summary>
        /// The entries follow the production list in the same order and with the same names; a
        /// district added to one class must also be added to the other, or code that is switched
        /// from one class to the other stops compiling on the missing name.
        /// </summary>
        public static string Krets_Ostfold { get { return "b554c247-f512-4bdd-1447-08d876def0bd"; } }
        public static string Krets_Akershus { get { return "6e9346da-a5e8-4f5a-d8eb-08d876565e78"; } }
        public static string Krets_Oslo { get { return "06608ccc-ee2c-44aa-1424-08d876def0bd"; } }
        public static string Krets_Hedmark { get { return "5177894d-4987-468f-13dd-08d876def0bd"; } }
        public static string Krets_Oppland { get { return "1830b64f-bea6-4b4b-4971-08d807bb7c59"; } }
        public static string Krets_Buskerud { get { return "8e9fedfe-8195-4caf-13d3-08d876def0bd"; } }
        public static string Krets_Vestfold { get { return "5b31e840-166d-4b46-1445-08d876def0bd"; } }
        public static string Krets_Telemark { get { return "5905c8ae-b07c-4489-1442-08d876def0bd"; } }
        public static string Krets_AustAgder { get { return "5ee3740d-dfc0-4f40-13d2-08d876def0bd"; } }
        public static string Krets_VestAgder { get { return "7c86b066-d520-4b67-1444-08d876def0bd"; } }
        public static string Krets_Rogaland { get { return "9eeac4ea-e293-4479-143b-08d876def0bd"; } }
        public static string Krets_Hordaland { get { return "524838df-e107-410a-13e0-08d876def0bd"; } }
        public static string Krets_SognOgFjordane { get { return "0c6b267b-286b-4dc8-1448-08d876def0bd"; } }
        public static string Krets_MoreOgRomsdal { get { return "ee713365-d8bd-4ed1-13fd-08d876def0bd"; } }
        public static string Krets_SorTrondelag { get { return "cc3c0fe9-f1bd-443b-1441-08d876def0bd"; } }
        public static string Krets_NordTrondelag { get { return "6f49afb4-306a-4a38-13ff-08d876def0bd"; } }
        public static string Krets_Nordland { get { return "d0758e15-c16b-4423-1412-08d876def0bd"; } }
        public static string Krets_Troms { get { return "343c8137-78f0-4207-1443-08d876def0bd"; } }
        /// <summary>
        /// None of these test ids appears in PelnetiaSA2Id, and they are distinct from one another,
        /// so a district id found in a payload can be traced to one environment and one district
        /// name.
        /// </summary>
        public static string Krets_Finnmark { get { return "4e56624b-3994-426e-13d5-08d876def0bd"; } }
    }
}
