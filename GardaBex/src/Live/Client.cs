/*
 * Sends event data to the live service, reads results and competition lists back, and deletes
 * competitions. Each method follows the same order. It makes sure the shared Connect session token
 * is unexpired, fetching one with GetToken if not. It then builds the base URL from the token's
 * liveHost and livePort, adds the token as the Authorization header and runs the request
 * synchronously. Success means HTTP 200, after which GET methods decode the body into their out
 * parameter. Failures return false with a message in responseInfo, and thrown exceptions are also
 * raised through the static sendError event.
 */
using RestSharp.Authenticators;
using RestSharp;
using RestSharp.Serialization.Json;
using GardaBex.Live.Entities.Result;
using GardaBex.Live.Entities.Update;
using GardaBex.Live.Entities;
using System.Collections.Generic;
using System.Net;
using System;
using WelveVio;

namespace GardaBex.Live
{

    public class Client
    {
        /// <summary>
        /// Static, so all instances share it. It receives the formatted exception text from each
        /// method's outer catch.
        /// </summary>
        public static event WelveVio.message sendError;

        /// <summary>
        /// Used to read error bodies as strings and to decode the results and competition list.
        /// </summary>
        private JsonSerializer jsonSerializer = null;

        public Client()
        {
            jsonSerializer = new JsonSerializer();
        }

        /// <summary>
        /// POSTs the account object as JSON to "/live/data". Unlike the other methods, a non-200
        /// status is reported from StatusDescription alone, without reading the body.
        /// </summary>
        public bool SubmitEventUpdate(string pelnetiaId, string password, AccountUpdateDTO account, out string responseInfo)
        {
            responseInfo = string.Empty;

            try
            {
                // While the token is valid, pelnetiaId and password are not used for login, and
                // the stored token goes out as is.
                if (Connect.Entities.Session.expired)
                    if (!Connect.Client.GetToken(pelnetiaId, password, out responseInfo))
                        return false;

                var request = new RestRequest(Globals.urlAppData, Method.POST);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", Connect.Entities.Session.token.token_type + " " + Connect.Entities.Session.token.access_token);
                request.AddJsonBody(account);

                // The live host and port come from the token. Because a fresh Token counts as
                // expired, this line is reached only after some GetToken has succeeded.
                var client = new RestClient(Globals.urlBase(Connect.Entities.Session.token.liveHost, Connect.Entities.Session.token.livePort));
                IRestResponse response = client.Execute(request);

                if (response.ErrorException != null)
                {
                    responseInfo = response.ErrorException.Message;
                    return false;
                }

                // Any status other than 200, including 201 or 204, returns false here.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    // There was a problem with the request. 
                    // Status Code: NotFound, StatusDescription: Not Found, Content: , ErrorMessage: Not Found
                    responseInfo = string.IsNullOrEmpty(response.StatusDescription) ? "Ukjent feil fra tjenestelaget." : response.StatusDescription;
                    return false;
                }
            }
            catch (Exception e)
            {
                sendError?.Invoke(string.Format("GardaBex.Live.Client:SubmitEventUpdate: {0}", e));
                responseInfo = string.Format("GardaBex.Live.Client:SubmitEventUpdate: {0}", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads results from "/live/data/{pelnetiaId}/{competitionInrxId}" and fills data from the
        /// JSON body.
        /// </summary>
        public bool GetEventResult(string pelnetiaId, string password, string competitionInrxId, out EventResultDTO data, out string responseInfo)
        {
            responseInfo = string.Empty;
            // Starts as an empty EventResultDTO with an empty Competitions list. That is what the
            // caller gets on every failure, because data is reassigned only after a 200 response
            // decodes.
            data = new EventResultDTO();

            try
            {
                if (Connect.Entities.Session.expired)
                    if (!Connect.Client.GetToken(pelnetiaId, password, out responseInfo))
                        return false;

                var request = new RestRequest(Globals.urlAppDataEvent(pelnetiaId, competitionInrxId), Method.GET);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", Connect.Entities.Session.token.token_type + " " + Connect.Entities.Session.token.access_token);

                var client = new RestClient(Globals.urlBase(Connect.Entities.Session.token.liveHost, Connect.Entities.Session.token.livePort));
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
                        // Reads the error body as a JSON string. Any other shape throws and falls
                        // back to the status description.
                        responseInfo = jsonSerializer.Deserialize<string>(response);
                    }
                    catch
                    {
                        responseInfo = string.IsNullOrEmpty(response.StatusDescription) ? "Ukjent feil fra tjenestelaget." : response.StatusDescription;
                    }
                    return false;
                }

                // If the body can't be mapped, Deserialize throws into the outer catch, and data
                // keeps its empty value.
                data = jsonSerializer.Deserialize<EventResultDTO>(response);
            }

            catch (Exception e)
            {
                sendError?.Invoke(string.Format("GardaBex.Live.Client:GetEventResult: {0}", e));
                responseInfo = string.Format("GardaBex.Live.Client:GetEventResult: {0}", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the competitions stored for pelnetiaId at "/live/competition/{pelnetiaId}".
        /// </summary>
        public bool GetCompetitionList(string pelnetiaId, string password, out List<CompetitionDTO> data, out string responseInfo)
        {
            responseInfo = string.Empty;
            // An empty list rather than null is left in data when the call fails.
            data = new List<CompetitionDTO>();

            try
            {
                if (Connect.Entities.Session.expired)
                    if (!Connect.Client.GetToken(pelnetiaId, password, out responseInfo))
                        return false;

                var request = new RestRequest(Globals.urlAppCompetitionList(pelnetiaId), Method.GET);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", Connect.Entities.Session.token.token_type + " " + Connect.Entities.Session.token.access_token);

                var client = new RestClient(Globals.urlBase(Connect.Entities.Session.token.liveHost, Connect.Entities.Session.token.livePort));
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

                data = jsonSerializer.Deserialize<List<CompetitionDTO>>(response);
            }

            catch (Exception e)
            {
                sendError?.Invoke(string.Format("GardaBex.Live.Client:GetCompetitionList: {0}", e));
                responseInfo = string.Format("GardaBex.Live.Client:GetCompetitionList: {0}", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// DELETEs "/live/competition/{pelnetiaId}/{competitionInrxId}". Success means status 200.
        /// </summary>
        public bool DeleteCompetition(string pelnetiaId, string password, string competitionInrxId, out string responseInfo)
        {
            responseInfo = string.Empty;

            try
            {
                if (Connect.Entities.Session.expired)
                    if (!Connect.Client.GetToken(pelnetiaId, password, out responseInfo))
                        return false;

                var request = new RestRequest(Globals.urlAppCompetitionId(pelnetiaId, competitionInrxId), Method.DELETE);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", Connect.Entities.Session.token.token_type + " " + Connect.Entities.Session.token.access_token);

                var client = new RestClient(Globals.urlBase(Connect.Entities.Session.token.liveHost, Connect.Entities.Session.token.livePort));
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
                        // A 404 gets a fixed user message that points to listing competitions in
                        // the preferences. It returns before any attempt to read the body.
                        if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            responseInfo = "Live-tjenesten fant ikke stevnet.\r\nFor å slette eksisterende live-stevner du har slettet lokalt, bruk \"Preferanser -> inrX konto -> List stevner\".";
                            return false;
                        }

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
                sendError?.Invoke(string.Format("GardaBex.Account.Client:DeleteCompetition: {0}", e));
                responseInfo = string.Format("GardaBex.Account.Client:DeleteCompetition: {0}", e);
                return false;
            }

            return true;
        }
    }
}
