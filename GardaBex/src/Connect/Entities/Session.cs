/*
 * Holds the single process-wide token. expired is true while the token's expiry is now or earlier,
 * which includes a freshly constructed Token.
 */
using System;

namespace GardaBex.Connect.Entities
{

    public class Session
    {
        public static Token token = new Token();
        public static bool expired
        {
            get
            {
                return (token.expires <= DateTime.Now);
            }
        }
    }
}
