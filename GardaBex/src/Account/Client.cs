/*
 * Wraps the account service's REST calls for registering, updating, deleting and reading an
 * account and for changing a password. RegisterAccount logs in with fixed HTTP Basic credentials
 * from Account.Globals. Every other method first checks the static Connect.Entities.Session, calls
 * Connect.Client.GetToken when its token has expired, and then sends that token in an
 * Authorization header. Each method builds a request against Globals.urlBase, runs it
 * synchronously and returns a bool, putting a message in responseInfo on failure. Transport
 * errors, non-200 statuses and thrown exceptions all return false, but only thrown exceptions are
 * also raised through the static sendError event.
 */
using RestSharp.Authenticators;
using RestSharp;
using RestSharp.Serialization.Json;
using GardaBex.Account.Entities;
using System;
using System.Net;
using WelveVio;

namespace GardaBex.Account
{

    public class Client
    {
        /// <summary>
        /// Static, so all instances share one subscriber list. It receives the formatted exception
        /// text from each method's outer catch.
        /// </summary>
        public static event WelveVio.message sendError;

        /// <summary>
        /// One serializer per instance. It reads error bodies as plain strings and reads the
        /// ServiceInfo body in GetAccountInfo.
        /// </summary>
        private JsonSerializer jsonSerializer = null;

        public Client()
        {
            jsonSerializer = new JsonSerializer();
        }

        /// <summary>
        /// Posts a new account to urlAppAccount without a session token, so it can run before any
        /// login. Returns true only for HTTP 200, and the response body is not read on success.
        /// </summary>
        public bool RegisterAccount(string pelnetiaId, string password, string sa2Id, string nifId, string fullname, string email, out string responseInfo)
        {
            // Set first so the out parameter is an empty string on the success path.
            responseInfo = string.Empty;
            try
            {
                AccountRegister auth = new AccountRegister();
                // The service field is rubicId, and the pelnetiaId argument is put into it.
                auth.rubicId = pelnetiaId;
                auth.password = password;
                auth.sa2Id = sa2Id;
                auth.nifId = nifId;
                auth.fullname = fullname;
                auth.email = email;
                // The client name and version come from WelveVio.Globals and travel with the
                // registration data.
                auth._devTypeName = WelveVio.Globals.inrxClientName;
                auth._swVersion = WelveVio.Globals.CurrentVersion;

                var request = new RestRequest(Globals.urlAppAccount, Method.POST);
                request.AddHeader("Accept", "application/json");
                request.AddJsonBody(auth);

                var client = new RestClient(Globals.urlBase);
                // Basic credentials are attached only here. The other methods in this class send
                // the session token instead.
                client.Authenticator = new HttpBasicAuthenticator(Globals.conSvcAccessinrX1, Globals.conSvcAccessinrX2);
                IRestResponse response = client.Execute(request);

                // RestSharp sets ErrorException when no usable response came back, such as on a
                // network failure. Its message is passed back unchanged.
                if (response.ErrorException != null)
                {
                    responseInfo = response.ErrorException.Message;
                    return false;
                }

                // Any status other than 200 is a failure, including other 2xx codes such as 201 or
                // 204.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    // There was a problem with the request. 
                    // Status Code: NotFound, StatusDescription: Not Found, Content: , ErrorMessage: Not Found
                    try
                    {
                        // Reads the error body as a JSON string literal. Any other body shape
                        // throws and falls to the catch below.
                        responseInfo = jsonSerializer.Deserialize<string>(response);
                    }
                    catch
                    {
                        // Falls back to the HTTP status description, or to a fixed message when
                        // that description is empty.
                        responseInfo = string.IsNullOrEmpty(response.StatusDescription) ? "Ukjent feil fra tjenestelaget." : response.StatusDescription;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                // The same text, which includes the full exception and stack trace, goes both to
                // subscribers and to responseInfo.
                sendError?.Invoke(string.Format("GardaBex.Account.Client:RegisterAccount: {0}", e));
                responseInfo = string.Format("GardaBex.Account.Client:RegisterAccount: {0}", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends a PUT to this account's URL with only the new full name in the body. pelnetiaId
        /// selects the account in the path, and password is used only if a new token must be
        /// fetched.
        /// </summary>
        public bool UpdateAccount(string pelnetiaId, string password, string fullname, out string responseInfo)
        {
            responseInfo = string.Empty;

            try
            {
                // A login happens only when the shared token has expired. Otherwise the stored
                // token is reused whatever pelnetiaId is passed. If GetToken fails, its
                // responseInfo is returned as is.
                if (Connect.Entities.Session.expired)
                    if (!Connect.Client.GetToken(pelnetiaId, password, out responseInfo))
                        return false;

                AccountUpdate account = new AccountUpdate();
                account.fullname = fullname;

                var request = new RestRequest(Globals.urlAppAccountId(pelnetiaId), Method.PUT);
                request.AddHeader("Accept", "application/json");
                // The header value is token_type, a space, then access_token, both as the token
                // service returned them.
                request.AddHeader("Authorization", Connect.Entities.Session.token.token_type + " " + Connect.Entities.Session.token.access_token);
                request.AddJsonBody(account);

                // No authenticator is set, so the Authorization header above is the only
                // credential sent.
                var client = new RestClient(Globals.urlBase);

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
                        responseInfo = jsonSerializer.Deserialize<string>(response);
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
                sendError?.Invoke(string.Format("GardaBex.Account.Client:UpdateAccount: {0}", e));
                responseInfo = string.Format("GardaBex.Account.Client:UpdateAccount: {0}", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Issues a DELETE on the account URL with no body. Success means status 200.
        /// </summary>
        public bool DeleteAccount(string pelnetiaId, string password, out string responseInfo)
        {
            responseInfo = string.Empty;

            try
            {
                if (Connect.Entities.Session.expired)
                    if (!Connect.Client.GetToken(pelnetiaId, password, out responseInfo))
                        return false;

                var request = new RestRequest(Globals.urlAppAccountId(pelnetiaId), Method.DELETE);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", Connect.Entities.Session.token.token_type + " " + Connect.Entities.Session.token.access_token);

                var client = new RestClient(Globals.urlBase);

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
                        responseInfo = jsonSerializer.Deserialize<string>(response);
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
                sendError?.Invoke(string.Format("GardaBex.Account.Client:DeleteAccount: {0}", e));
                responseInfo = string.Format("GardaBex.Account.Client:DeleteAccount: {0}", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Changes one of several passwords through the info endpoints. entity picks which one, and
        /// newPassword is the only value sent. The current password serves only to fetch a token.
        /// </summary>
        public bool SetPassword(string pelnetiaId, string password, string newPassword, PasswordEntity entity, out string responseInfo)
        {
            responseInfo = string.Empty;

            try
            {
                if (Connect.Entities.Session.expired)
                    if (!Connect.Client.GetToken(pelnetiaId, password, out responseInfo))
                        return false;

                // Terminal is the default. TermAdmin maps to "/account/info/admin", Account maps
                // to "/account/info/account", and any other value keeps "/account/info/terminal".
                string url = Globals.urlAppInfoTerminal;
                if (entity == PasswordEntity.TermAdmin)
                    url = Globals.urlAppInfoAdmin;
                else if (entity == PasswordEntity.Account)
                    url = Globals.urlAppInfoAccount; 

                var request = new RestRequest(url, Method.PUT);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", Connect.Entities.Session.token.token_type + " " + Connect.Entities.Session.token.access_token);
                
                // Wraps the new password in a PwdInfo object, which becomes the JSON body.
                var newPwdInfo = new PwdInfo(newPassword);
                request.AddJsonBody(newPwdInfo);

                var client = new RestClient(Globals.urlBase);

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
                        responseInfo = jsonSerializer.Deserialize<string>(response);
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
                sendError?.Invoke(string.Format("GardaBex.Account.Client:SetPassword: {0}", e));
                responseInfo = string.Format("GardaBex.Account.Client:SetPassword: {0}", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the account with a GET and fills serviceInfo from the JSON body of a 200 response.
        /// </summary>
        public bool GetAccountInfo(string pelnetiaId, string password, out ServiceInfo serviceInfo, out string responseInfo)
        {
            responseInfo = string.Empty;
            // Starts as an empty ServiceInfo, so every failure path hands the caller a blank
            // object rather than null.
            serviceInfo = new ServiceInfo();
            try
            {
                if (Connect.Entities.Session.expired)
                    if (!Connect.Client.GetToken(pelnetiaId, password, out responseInfo))
                        return false;

                var request = new RestRequest(Globals.urlAppAccountId(pelnetiaId), Method.GET);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", Connect.Entities.Session.token.token_type + " " + Connect.Entities.Session.token.access_token);

                var client = new RestClient(Globals.urlBase);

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
                        responseInfo = jsonSerializer.Deserialize<string>(response);
                    }
                    catch
                    {
                        responseInfo = string.IsNullOrEmpty(response.StatusDescription) ? "Ukjent feil fra tjenestelaget." : response.StatusDescription;
                    }
                    return false;
                }

                // Reached only on 200. If the body can't be mapped, Deserialize throws, the catch
                // below handles it, and serviceInfo stays the empty object set earlier.
                serviceInfo = jsonSerializer.Deserialize<ServiceInfo>(response);
            }

            catch (Exception e)
            {
                sendError?.Invoke(string.Format("GardaBex.Account.Client:GetAccountInfo: {0}", e));
                responseInfo = string.Format("GardaBex.Account.Client:GetAccountInfo: {0}", e);
                return false;
            }
            return true;
        }
    }
}
