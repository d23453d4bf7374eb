using RestSharp.Authenticators;
using RestSharp;
using RestSharp.Serialization.Json;
using GardaBex.Pelnetia.Entities.SA2;
using GardaBex.Pelnetia.Entities.DataTransferObjects;
using System.Collections.Generic;
using System.Net;
using System;

namespace GardaBex.Pelnetia
{

    /// <summary>
    /// Wraps the PELNETIA (SA2) service calls. Like the live client, each call refreshes the shared
    /// session token first if it has expired, then sends one request to the PELNETIA host and port
    /// that the token names.
    /// </summary>
    public class Client
    {
        public static event WelveVio.message sendError;

        private JsonSerializer jsonSerializer = null;

        private static string urlApp
        {
            get { return "/pelnetia"; }
        }

        public Client()
        {
            jsonSerializer = new JsonSerializer();
        }

        public bool GetCompetition(string pelnetiaId, string password, string competitionNumber, out Competition data, out string responseInfo)
        {
            return execute(pelnetiaId, password, urlApp + "/competition/" + competitionNumber, Method.GET, null, "GetCompetition", out data, out responseInfo);
        }

        public bool GetEventParticipation(string pelnetiaId, string password, string sa2CompetitionId, out List<EventParticipation> data, out string responseInfo)
        {
            return execute(pelnetiaId, password, urlApp + "/competition/" + sa2CompetitionId + "/participation", Method.GET, null, "GetEventParticipation", out data, out responseInfo);
        }

        /// <summary>
        /// All organisations, clubs and districts alike.
        /// </summary>
        public bool GetOrganization(string pelnetiaId, string password, out List<Organization> data, out string responseInfo)
        {
            return execute(pelnetiaId, password, urlApp + "/organization", Method.GET, null, "GetOrganization", out data, out responseInfo);
        }

        /// <summary>
        /// The id is either the rubic id or the sa2 id of the organisation.
        /// </summary>
        public bool GetOrganization(string pelnetiaId, string password, string id, out Organization data, out string responseInfo)
        {
            return execute(pelnetiaId, password, urlApp + "/organization/" + id, Method.GET, null, "GetOrganization", out data, out responseInfo);
        }

        public bool GetOrganizationByNifId(string pelnetiaId, string password, string nifId, out Organization data, out string responseInfo)
        {
            return execute(pelnetiaId, password, urlApp + "/organization/nif/" + nifId, Method.GET, null, "GetOrganizationByNifId", out data, out responseInfo);
        }

        /// <summary>
        /// Needs no user password: the service basic auth credentials are used instead of a token.
        /// </summary>
        public bool GetOrganizationAuthByRubicId(string rubicId, out Organization data, out string responseInfo)
        {
            return execute(null, null, urlApp + "/organization/auth/" + rubicId, Method.GET, null, "GetOrganizationAuthByRubicId", out data, out responseInfo);
        }

        /// <summary>
        /// The id is either the rubic id or the sa2 id of the person.
        /// </summary>
        public bool GetPerson(string pelnetiaId, string password, string id, out PersonDTO data, out string responseInfo)
        {
            return execute(pelnetiaId, password, urlApp + "/person/" + id, Method.GET, null, "GetPerson", out data, out responseInfo);
        }

        public bool GetPersonByNifId(string pelnetiaId, string password, string nifId, out PersonDTO data, out string responseInfo)
        {
            return execute(pelnetiaId, password, urlApp + "/person/nif/" + nifId, Method.GET, null, "GetPersonByNifId", out data, out responseInfo);
        }

        public bool SubmitCompetitionResult(string pelnetiaId, string password, string sa2CompetitionId, List<CompetitionResultDTO> results, out string responseInfo)
        {
            return execute(pelnetiaId, password, urlApp + "/competition/" + sa2CompetitionId + "/result", Method.POST, results, "SubmitCompetitionResult", out object data, out responseInfo);
        }

        /// <summary>
        /// Uploads the result list as a PDF file.
        /// </summary>
        public bool SubmitCompetitionResultFile(string pelnetiaId, string password, string sa2CompetitionId, byte[] pdf, out string responseInfo)
        {
            return execute(pelnetiaId, password, urlApp + "/competition/" + sa2CompetitionId + "/resultfile", Method.POST, pdf, "SubmitCompetitionResultFile", out object data, out responseInfo);
        }

        /// <summary>
        /// Sends one request. Without a user id, the fixed service credentials and the static base URL
        /// are used. Only HTTP 200 counts as success; data is read only when T is not object.
        /// </summary>
        private bool execute<T>(string pelnetiaId, string password, string resource, Method method, object body, string caller, out T data, out string responseInfo)
        {
            responseInfo = string.Empty;
            data = default(T);

            try
            {
                var request = new RestRequest(resource, method);
                request.AddHeader("Accept", "application/json");
                RestClient client;
                if (pelnetiaId == null)
                {
                    client = new RestClient(WelveVio.Globals.urlPelnetiaBaseStatic);
                    client.Authenticator = new HttpBasicAuthenticator(WelveVio.Globals.nifUser, WelveVio.Globals.nifPwd);
                }
                else
                {
                    if (Connect.Entities.Session.expired)
                        if (!Connect.Client.GetToken(pelnetiaId, password, out responseInfo))
                            return false;

                    request.AddHeader("Authorization", Connect.Entities.Session.token.token_type + " " + Connect.Entities.Session.token.access_token);
                    client = new RestClient(WelveVio.Globals.urlPelnetiaBase(Connect.Entities.Session.token.pelnetiaHost, Connect.Entities.Session.token.pelnetiaPort));
                }

                if (body is byte[])
                    request.AddParameter("application/octet-stream", body, ParameterType.RequestBody);
                else if (body != null)
                    request.AddJsonBody(body);

                IRestResponse response = client.Execute(request);

                if (response.ErrorException != null)
                {
                    responseInfo = response.ErrorException.Message;
                    return false;
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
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

                if (typeof(T) != typeof(object))
                    data = jsonSerializer.Deserialize<T>(response);
            }
            catch (Exception e)
            {
                sendError?.Invoke(string.Format("GardaBex.Pelnetia.Client:{0}: {1}", caller, e));
                responseInfo = string.Format("GardaBex.Pelnetia.Client:{0}: {1}", caller, e);
                return false;
            }
            return true;
        }
    }
}
