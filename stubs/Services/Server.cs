// Stand-in for the web services the GardaBex clients call (Connect sign-in, Account, Live,
// PELNETIA/SA2 and Support), on loopback over plain HTTP at the development ports of
// WelveVio.Globals plus an offset. It keeps what it is sent, in memory and, for uploaded files and
// results, under its store folder; PELNETIA answers come from the JSON data file given at start.
// Sign-in is plain: a registered account and its password give a token. Every account is unpaid
// (no service level, no heat capacity, expired) until a caller in this process uses SetSubscription.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServiceStandIn
{
    public class Server : IDisposable
    {
        // Support, Connect, Account, Live and PELNETIA development ports of WelveVio.Globals.
        public static readonly int[] Ports = { 9250, 9251, 9252, 9253, 9258 };

        // Service level flags of GardaBex.Account.Entities.ServiceLevel.
        private const int LevelSupport = 0x1, LevelPelnetia = 0x4, LevelLiveFelt = 0x8, LevelLiveBane = 0x20;

        private readonly HttpListener listener = new HttpListener();
        private readonly string host;
        private readonly int portOffset;
        private readonly string store;
        private readonly JObject data;
        private readonly Dictionary<string, JObject> accounts = new Dictionary<string, JObject>();
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        private readonly Dictionary<string, Dictionary<string, JObject>> events = new Dictionary<string, Dictionary<string, JObject>>();

        /// <summary>
        /// dataFile holds the PELNETIA data: organizations, persons, competitions, participations and
        /// liveSeries (scores entered on the live service, by InrXResId and Nr). It may be null.
        /// </summary>
        public Server(string host, int portOffset, string store, string dataFile)
        {
            this.host = host;
            this.portOffset = portOffset;
            this.store = store;
            data = dataFile == null ? new JObject() : JObject.Parse(File.ReadAllText(dataFile));
            foreach (int port in Ports)
            {
                listener.Prefixes.Add(string.Format("http://{0}:{1}/", host, port + portOffset));
                if (host == "127.0.0.1")
                    listener.Prefixes.Add(string.Format("http://localhost:{0}/", port + portOffset));
            }
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(onContext, null);
        }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>
        /// The only way to a paid subscription.
        /// </summary>
        public void SetSubscription(string rubicId, int servicelevel, int startlagSizeFelt, int startlagSizeBane, DateTime serviceExpiry)
        {
            lock (accounts)
            {
                JObject account = accounts[rubicId];
                account["servicelevel"] = servicelevel;
                account["startlagSizeFelt"] = startlagSizeFelt;
                account["startlagSizeBane"] = startlagSizeBane;
                account["serviceExpiry"] = serviceExpiry;
            }
        }

        private void onContext(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = listener.EndGetContext(ar);
                listener.BeginGetContext(onContext, null);
            }
            catch (Exception)
            {
                return;
            }
            int status = 200;
            object reply = null;
            try
            {
                byte[] body;
                using (MemoryStream ms = new MemoryStream())
                {
                    ctx.Request.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                string[] path = ctx.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                lock (accounts)
                    reply = route(ctx.Request.HttpMethod, path, ctx.Request.Headers["Authorization"], body, out status);
            }
            catch (Exception ex)
            {
                status = 500;
                reply = ex.Message;
            }
            byte[] output = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = output.Length;
            ctx.Response.OutputStream.Write(output, 0, output.Length);
            ctx.Response.Close();
        }

        private object route(string method, string[] path, string auth, byte[] body, out int status)
        {
            status = 200;
            string service = path[0], joined = string.Join("/", path);
            bool orgAuth = method == "GET" && path.Length == 4 && joined.StartsWith("pelnetia/organization/auth/");

            // Calls with the fixed service credentials.
            if ((method == "POST" && (joined == "connect/token" || joined == "account/account")) || orgAuth)
            {
                if (auth == null || !auth.StartsWith("Basic "))
                    return fail(401, "Mangler tjenestepålogging.", out status);
                if (orgAuth)
                    return one(list("organizations"), "rubicOrganizationId", path[3], "Fant ikke organisasjonen.", out status);
                if (service == "connect")
                    return signIn(JObject.Parse(Encoding.UTF8.GetString(body)), out status);
                return register(JObject.Parse(Encoding.UTF8.GetString(body)), out status);
            }

            string user;
            if (auth == null || !tokens.TryGetValue(auth.Replace("Bearer ", ""), out user) || !accounts.ContainsKey(user))
                return fail(401, "Ugyldig eller utløpt token.", out status);
            JObject account = accounts[user];
            if (service == "account")
                return accountCall(method, path, account, body, out status);
            if (service == "live")
                return liveCall(method, path, account, body, out status);
            if (service == "pelnetia")
                return pelnetiaCall(method, path, account, body, out status);
            if (service == "support" && method == "POST" && path.Length == 4 && path[1] == "file" && path[2] == user)
            {
                if (!paid(account, LevelSupport))
                    return fail(403, "Kontoen har ikke support i tjenesteavtalen.", out status);
                Directory.CreateDirectory(Path.Combine(store, "support", user));
                File.WriteAllBytes(Path.Combine(store, "support", user, Path.GetFileName(path[3])), body);
                return true;
            }
            return fail(404, "Not Found", out status);
        }

        private object signIn(JObject auth, out int status)
        {
            status = 200;
            JObject account;
            if (!accounts.TryGetValue((string)auth["pelnetiaId"] ?? "", out account) || (string)account["password"] != (string)auth["password"])
                return fail(401, "Ukjent konto eller feil passord.", out status);
            if ((bool)account["locked"])
                return fail(403, "Kontoen er sperret.", out status);
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = (string)account["rubicId"];
            return new
            {
                access_token = token, token_type = "Bearer", expires_in = 3600,
                supportHost = host, supportPort = 9250 + portOffset, pelnetiaHost = host, pelnetiaPort = 9258 + portOffset,
                liveHost = host, livePort = 9253 + portOffset,
                startlagSizeBane = paid(account, LevelLiveBane) ? (int)account["startlagSizeBane"] : 0,
                startlagSizeFelt = paid(account, LevelLiveFelt) ? (int)account["startlagSizeFelt"] : 0
            };
        }

        private object register(JObject reg, out int status)
        {
            status = 200;
            string rubicId = (string)reg["rubicId"];
            if (string.IsNullOrEmpty(rubicId) || accounts.ContainsKey(rubicId))
                return fail(409, "Kontoen finnes allerede eller mangler id.", out status);
            accounts[rubicId] = new JObject
            {
                ["rubicId"] = rubicId, ["password"] = reg["password"], ["fullname"] = reg["fullname"], ["email"] = reg["email"],
                ["sa2Id"] = reg["sa2Id"], ["nifId"] = reg["nifId"], ["termPassword"] = "", ["adminPassword"] = "",
                ["servicelevel"] = 0, ["startlagSizeFelt"] = 0, ["startlagSizeBane"] = 0, ["serviceExpiry"] = DateTime.MinValue, ["locked"] = false
            };
            return true;
        }

        private object accountCall(string method, string[] path, JObject account, byte[] body, out int status)
        {
            status = 200;
            int pwd = path.Length == 3 && path[1] == "info" && method == "PUT" ? Array.IndexOf(new[] { "account", "terminal", "admin" }, path[2]) : -1;
            if (pwd >= 0)
            {
                account[new[] { "password", "termPassword", "adminPassword" }[pwd]] = JObject.Parse(Encoding.UTF8.GetString(body))["password"];
                return true;
            }
            if (path.Length != 3 || path[1] != "account" || path[2] != (string)account["rubicId"])
                return fail(404, "Fant ikke kontoen.", out status);
            if (method == "GET")
                return account;
            if (method == "PUT")
            {
                account["fullname"] = JObject.Parse(Encoding.UTF8.GetString(body))["fullname"];
                return true;
            }
            if (method == "DELETE")
            {
                accounts.Remove((string)account["rubicId"]);
                return true;
            }
            return fail(404, "Not Found", out status);
        }

        private object liveCall(string method, string[] path, JObject account, byte[] body, out int status)
        {
            status = 200;
            string user = (string)account["rubicId"];
            if (!events.ContainsKey(user))
                events[user] = new Dictionary<string, JObject>();
            Dictionary<string, JObject> own = events[user];
            if (method == "POST" && path.Length == 2 && path[1] == "data")
            {
                if (!paid(account, LevelLiveFelt | LevelLiveBane))
                    return fail(403, "Kontoen har ikke live-tjenesten i tjenesteavtalen.", out status);
                foreach (JObject ev in JObject.Parse(Encoding.UTF8.GetString(body))["Events"])
                    own[(string)ev["InrXEventId"]] = ev;
                return true;
            }
            if (path.Length < 3 || path[2] != user)
                return fail(404, "Fant ikke kontoen.", out status);
            var comps = own.Values.SelectMany(ev => ev["Competitions"].Select(c => new { ev, c })).ToList();
            if (method == "GET" && path[1] == "competition" && path.Length == 3)
                return comps.Select(p => new { name = p.c["name"], date = p.c["date"], pelnetiaId = p.c["pelnetiaId"], InrXCompId = p.c["InrXCompId"] });
            var hit = comps.FirstOrDefault(p => path.Length == 4 && (string)p.c["InrXCompId"] == path[3]);
            if (hit == null)
                return fail(404, "Fant ikke stevnet.", out status);
            if (method == "DELETE" && path[1] == "competition")
            {
                hit.c.Remove();
                return true;
            }
            if (method == "GET" && path[1] == "data")
                return new
                {
                    PelnetiaAccountId = user, InrXEventId = hit.ev["InrXEventId"],
                    Competitions = hit.ev["Competitions"].Select(c => new
                    {
                        PelnetiaAccountId = user, InrXCompId = c["InrXCompId"], liveResultsEnabled = c["liveResultsEnabled"],
                        Results = c["Results"].Select(r => new
                        {
                            PelnetiaAccountId = user, comments = "", updated = DateTime.Now, statDnf = false, statDns = false, statDsq = false,
                            InrXResId = r["InrXResId"],
                            Series = r["Series"].Select(s => liveSeries((string)r["InrXResId"], s, user))
                        })
                    })
                };
            return fail(404, "Not Found", out status);
        }

        /// <summary>
        /// A series as uploaded, with the scores of the data file's liveSeries for that result.
        /// </summary>
        private JObject liveSeries(string resId, JToken series, string user)
        {
            JObject reply = new JObject { ["PelnetiaAccountId"] = user, ["shotPerSeriesCount"] = series["shotPerSeriesCount"], ["Nr"] = series["Nr"], ["stageNr"] = series["stageNr"] };
            JToken score = list("liveSeries").FirstOrDefault(p => (string)p["InrXResId"] == resId && (int)p["Nr"] == (int)series["Nr"]);
            if (score != null)
                reply.Merge(score);
            reply.Remove("InrXResId");
            return reply;
        }

        private object pelnetiaCall(string method, string[] path, JObject account, byte[] body, out int status)
        {
            status = 200;
            if (!paid(account, LevelPelnetia))
                return fail(403, "Kontoen har ikke PELNETIA i tjenesteavtalen.", out status);
            string what = path[1], id = path.Length > 2 ? path[path.Length - 1] : null;
            if (method == "GET" && what == "organization" && path.Length == 2)
                return list("organizations");
            if (method == "GET" && what == "organization" && path.Length == 4 && path[2] == "nif")
                return one(list("organizations"), "niF_OrganizationId", id, "Fant ikke organisasjonen.", out status);
            if (method == "GET" && what == "organization" && path.Length == 3)
                return one(list("organizations"), "rubicOrganizationId", id, "Fant ikke organisasjonen.", out status);
            if (method == "GET" && what == "person" && path.Length == 4 && path[2] == "nif")
                return one(list("persons"), "niF_PersonId", id, "Fant ikke personen.", out status);
            if (method == "GET" && what == "person" && path.Length == 3)
                return one(list("persons"), "rubicPersonId", id, "Fant ikke personen.", out status);
            if (method == "GET" && what == "competition" && path.Length == 3)
                return one(list("competitions"), "competitionNumber", id, "Fant ikke stevnet.", out status);
            if (what != "competition" || path.Length != 4 || !list("competitions").Any(p => (string)p["id"] == path[2]))
                return fail(404, "Fant ikke stevnet.", out status);
            if (method == "GET" && path[3] == "participation")
                return list("participations").Where(p => (string)p["competitionId"] == path[2]);
            if (method == "POST" && (path[3] == "result" || path[3] == "resultfile"))
            {
                Directory.CreateDirectory(Path.Combine(store, "pelnetia", path[2]));
                File.WriteAllBytes(Path.Combine(store, "pelnetia", path[2], path[3] == "result" ? "result.json" : "result.pdf"), body);
                return true;
            }
            return fail(404, "Not Found", out status);
        }

        /// <summary>
        /// The item whose key field, or else whose id, equals the given value.
        /// </summary>
        private object one(IEnumerable<JToken> items, string key, string value, string notFound, out int status)
        {
            status = 200;
            JToken item = items.FirstOrDefault(p => (string)p[key] == value) ?? items.FirstOrDefault(p => (string)p["id"] == value);
            return item ?? fail(404, notFound, out status);
        }

        private IEnumerable<JToken> list(string name)
        {
            return (IEnumerable<JToken>)data[name] ?? new JArray();
        }

        private static bool paid(JObject account, int level)
        {
            return ((int)account["servicelevel"] & level) != 0 && (DateTime)account["serviceExpiry"] > DateTime.Now;
        }

        private static object fail(int code, string message, out int status)
        {
            status = code;
            return message;
        }
    }
}
