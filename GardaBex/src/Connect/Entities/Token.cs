/*
 * Token response from the connect service: the access token and its type, the lifetime in seconds,
 * host and port pairs (the live pair builds the live client's base URL), and startlagSize values.
 * GetToken overwrites expires locally after decoding.
 */
using System;

namespace GardaBex.Connect.Entities
{
    public class Token
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
        public DateTime expires { get; set; }
        public string supportHost { get; set; }
        public int supportPort { get; set; }
        public string pelnetiaHost { get; set; }
        public int pelnetiaPort { get; set; }
        public string liveHost { get; set; }
        public int livePort { get; set; }
        public int startlagSizeBane { get; set; }
        public int startlagSizeFelt { get; set; }

        /// <summary>
        /// The defaults give an expiry of DateTime.MinValue, so Session.expired stays true until
        /// the first successful GetToken.
        /// </summary>
        public Token()
        {
            access_token = string.Empty;
            token_type = string.Empty;
            expires_in = 0;
            expires = DateTime.MinValue;
            supportHost = string.Empty;
            supportPort = 0;
            pelnetiaHost = string.Empty;
            pelnetiaPort = 0;
            liveHost = string.Empty;
            livePort = 0;
            startlagSizeBane = 0;
            startlagSizeFelt = 0;
        }
    }
}
