/*
 * Paths for the live service, all under "/live". The host and port are supplied per call and
 * passed to WelveVio.Globals.urlLiveBase. Ids are joined with slashes as given, so
 * urlAppCompetitionId("a", "c") gives "/live/competition/a/c".
 */
namespace GardaBex.Live
{
    public class Globals
    {
        private static string urlApp
        {
            get { return "/live"; }
        }

        /// <summary>
        /// Unlike the account and connect bases, this one depends on a host and port that Client
        /// takes from Session.token.liveHost and livePort.
        /// </summary>
        public static string urlBase(string host, int port)
        {
            return WelveVio.Globals.urlLiveBase(host, port);
        }

        public static string urlAppData
        {
            get { return urlApp + "/data"; }
        }

        public static string urlAppDataEvent(string pelnetiaAccountId, string competitionInrxId)
        {
            // For example, ("a", "c") gives "/live/data/a/c", which GetEventResult reads with a
            // GET.
            return urlAppData + "/" + pelnetiaAccountId + "/" + competitionInrxId;
        }

        public static string urlAppCompetition
        {
            get { return urlApp + "/competition"; }
        }

        public static string urlAppCompetitionId(string pelnetiaAccountId, string competitionInrxId)
        {
            return urlAppCompetition + "/" + pelnetiaAccountId + "/" + competitionInrxId;
        }

        public static string urlAppCompetitionList(string pelnetiaAccountId)
        {
            // This list path has one segment fewer than the competition id path, so ("a") gives
            // "/live/competition/a".
            return urlAppCompetition + "/" + pelnetiaAccountId;
        }
        
        public static string urlAppLog
        {
            get { return urlApp + "/log"; }
        }

        public static string urlAppLogId(string id)
        {
            return urlAppLog + "/" + id;
        }
    }
}
