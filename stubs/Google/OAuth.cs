// Stand-in for the Google sign-in (GoogleWebAuthorizationBroker's browser flow against Google's
// servers, which cannot be reached here). Sign-in is plain: the first sign-in of a user stores a
// new token in the token store, later ones read it back; revoking deletes it.
using System;
using System.Threading;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Util.Store;
using MailKit.Security;

namespace Util
{
    public static class OAuth
    {
        public static bool getUserCredential(string clientId, string secret, string scope, string user, string storage, out UserCredential credential)
        {
            FileDataStore store = new FileDataStore(storage);
            TokenResponse token = store.GetAsync<TokenResponse>(user).Result;
            if (token == null)
            {
                // The tokens are random strings made locally, not issued by Google, so Google's
                // services will not accept them; a real sign-in gets them from Google after the
                // user consents in the browser.
                token = new TokenResponse() { AccessToken = global::Util.Util.GetUniqueKey(40), RefreshToken = global::Util.Util.GetUniqueKey(40), TokenType = "Bearer", ExpiresInSeconds = 3600, IssuedUtc = DateTime.UtcNow, Scope = scope };
                store.StoreAsync(user, token).Wait();
            }
            IAuthorizationCodeFlow flow = new GoogleAuthorizationCodeFlow(new GoogleAuthorizationCodeFlow.Initializer()
            {
                ClientSecrets = new ClientSecrets() { ClientId = clientId, ClientSecret = secret },
                Scopes = new[] { scope },
                DataStore = store
            });
            credential = new UserCredential(flow, user, token);
            return true;
        }

        public static bool getSaslMechanism(string clientId, string secret, string scope, string user, string storage, out SaslMechanismOAuth2 oauth2, bool refresh)
        {
            UserCredential credential;
            oauth2 = null;
            if (!getUserCredential(clientId, secret, scope, user, storage, out credential))
                return false;
            oauth2 = new SaslMechanismOAuth2(user, credential.Token.AccessToken);
            return true;
        }

        public static bool revokeToken(string clientId, string secret, string scope, string user, string storage, bool deleteToken)
        {
            new FileDataStore(storage).DeleteAsync<TokenResponse>(user).Wait();
            return true;
        }

        public static bool tokenExist(string storage, string user)
        {
            return new FileDataStore(storage).GetAsync<TokenResponse>(user).Result != null;
        }
    }
}
