/*
 * Uploads a zip as the raw POST body to the support service, first renewing the shared Connect
 * session token with the caller's credentials when it has expired. The session token supplies both
 * the Authorization header and the support host and port, so the token check must come before the
 * request and client are built. Failures come back as false with a reason in responseInfo rather
 * than as exceptions.
 */
using RestSharp;
using RestSharp.Serialization.Json;
using System.Net;
using System;

namespace GardaBex.Support
{

    /// <summary>
    /// Sends a zipped support file to the support service, signed in with the user's own account
    /// like the live client.
    /// </summary>
    public class Client
    {
        /// <summary>
        /// Static, so subscribers hear errors from every instance; raised only for thrown
        /// exceptions, not for HTTP failures.
        /// </summary>
        public static event WelveVio.message sendError;

        /// <summary>
        /// Posts the zip under the given file name. Only HTTP 200 counts as success.
        /// </summary>
        public bool sendSupportFile(string pelnetiaId, string password, string fileName, byte[] zip, out string responseInfo)
        {
            responseInfo = string.Empty;

            try
            {
                // GetToken fills responseInfo itself, so its message is what the caller sees when
                // sign-in fails.
                if (Connect.Entities.Session.expired)
                    if (!Connect.Client.GetToken(pelnetiaId, password, out responseInfo))
                        return false;

                var request = new RestRequest("/support/file/" + pelnetiaId + "/" + fileName, Method.POST);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", Connect.Entities.Session.token.token_type + " " + Connect.Entities.Session.token.access_token);
                request.AddParameter("application/zip", zip, ParameterType.RequestBody);

                var client = new RestClient(WelveVio.Globals.urlSupportBase(Connect.Entities.Session.token.supportHost, Connect.Entities.Session.token.supportPort));
                IRestResponse response = client.Execute(request);

                // A failure to get any response is reported here, before the status code is looked
                // at.
                if (response.ErrorException != null)
                {
                    responseInfo = response.ErrorException.Message;
                    return false;
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    // The body is first read as a JSON string; if that throws, the HTTP status
                    // text is used, or a fixed message when that is empty.
                    try
                    {
                        responseInfo = new JsonSerializer().Deserialize<string>(response);
                    }
                    catch
                    {
                        responseInfo = string.IsNullOrEmpty(response.StatusDescription) ? "Ukjent feil fra tjenestelaget." : response.StatusDescription;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                sendError?.Invoke(string.Format("GardaBex.Support.Client:sendSupportFile: {0}", e));
                responseInfo = string.Format("GardaBex.Support.Client:sendSupportFile: {0}", e);
                return false;
            }
            return true;
        }
    }
}
