/*
 * Fetches the session token that the account and live clients depend on. GetToken posts the login
 * and client version to the token endpoint with fixed Basic credentials. It stores the decoded
 * Token in the static Session and sets a local expiry a little before the server's lifetime runs
 * out. InvalidateToken moves that expiry into the past, so the next Session.expired check triggers
 * a fresh GetToken.
 */
using RestSharp.Authenticators;
using RestSharp;
using RestSharp.Serialization.Json;
using GardaBex.Connect.Entities;
using System;
using System.Net;
using WelveVio;
using Session = GardaBex.Connect.Entities.Session;

namespace GardaBex.Connect
{

    public class Client
    {
        public static event WelveVio.message sendError;

        /// <summary>
        /// Replaces Session.token only after a 200 response decodes. On a transport error or a
        /// non-200 status, the previous token stays in place, and responseInfo explains why with
        /// the prefix "Autentisering: ".
        /// </summary>
        public static bool GetToken(string pelnetiaId, string password, out string responseInfo)
        {
            responseInfo = string.Empty;

            try
            {
                // A local serializer is created because the method is static and the class holds
                // no instance state.
                JsonSerializer jsonSerializer = new JsonSerializer();

                AuthInfo authInfo = new AuthInfo();
                authInfo.pelnetiaId = pelnetiaId;
                authInfo.password = password;
                authInfo.devTypeName = WelveVio.Globals.inrxClientName;
                authInfo.devSwVersion = WelveVio.Globals.CurrentVersion;

                var request = new RestRequest(Globals.urlApptoken, Method.POST);
                request.AddHeader("Accept", "application/json");
                request.AddJsonBody(authInfo);

                var client = new RestClient(Globals.urlBase);
                client.Authenticator = new HttpBasicAuthenticator(Globals.conSvcAccessAll1, Globals.conSvcAccessAll2);
                IRestResponse response = client.Execute(request);

                if (response.ErrorException != null)
                {
                    responseInfo = response.ErrorException.Message;
                    return false;
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    // There was a problem with the request. 
                    // Status Code: NotFound, StatusDescription: Not Found, Content: , ErrorMessage: Not Found
                    try
                    {
                        responseInfo = "Autentisering: " + jsonSerializer.Deserialize<string>(response);
                    }
                    catch
                    {
                        responseInfo = string.IsNullOrEmpty(response.StatusDescription) ? "Autentisering: Ukjent feil fra tjenestelaget." : "Autentisering: " + response.StatusDescription;
                    }
                    return false;
                }

                Session.token = jsonSerializer.Deserialize<Token>(response);
                // Skew with some seconds to assure that the token is not expired when returning it to an application.
                // In other words: Use the token with 60 seconds skew, or assume that you may get a false negative.
                Session.token.expires = DateTime.Now.AddSeconds(Session.token.expires_in - Globals.tokenSkewSeconds);
            }
            catch (Exception e)
            {
                sendError?.Invoke(string.Format("GardaBex.Connect.Client.GetToken:GetToken: {0}", e));
                responseInfo = string.Format("GardaBex.Connect.Client.GetToken: {0}", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the expiry to DateTime.MinValue, the value a fresh Token starts with, so
        /// Session.expired turns true and the next client call fetches a new token. The access
        /// token string itself is kept.
        /// </summary>
        public static void InvalidateToken()
        {
            Session.token.expires = DateTime.MinValue;
        }
    }
}
