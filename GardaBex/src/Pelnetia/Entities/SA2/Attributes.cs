/*
 * Holds fixed competition type identifiers as GUID-formatted string constants; since they are
 * strings, they can be compared directly with string ids such as Competition.competitionTypeId or
 * CompetitionType.id.
 */
namespace GardaBex.Pelnetia.Entities.SA2
{
    /// <summary>
    /// Being const, these values are compiled into any code that uses them.
    /// </summary>
    public class Attributes
    {
        public const string CompType_Apen = "58ad4a79-0684-4acd-9d3e-d8b8cf5fbe50";
        public const string CompType_ApenKm = "fe97350f-17ec-4814-8131-edb1e9685973";
        public const string CompType_ApenDm = "d71c61e9-cf85-427f-b469-b766ba7b904d";
        public const string CompType_ApenKmDm = "7bcde93e-5564-4308-9162-425b76d89533";
        public const string CompType_Nm = "f8e6a3cb-8a81-4bbe-a476-a5536db4648b";
        public const string CompType_ApenNc = "0f0a6d42-2a92-46eb-853b-849ef39e8fa0";
        public const string CompType_LandRekr = "fca7bdd9-71bc-471a-93c9-c8771ba0569a";
        public const string CompType_Int = "afeabb60-627b-47cf-936d-e03cb314e505";
    }
}
