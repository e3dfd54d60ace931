// Stand-in for the Zentanix web services and the sign-in services beside them (identity provider,
// aftermarket login, MPS): a small local server answering every endpoint that the clients of 004
// and 005 call. Each answer is computed from the request and from the data files in stubs/data:
// vehicles.json (vehicles by VIN and their modules, shared with the simulated dongle) and
// server.json (users, NASTF users, SERMI countries, articles, applications).
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Lanromex.Jalrenor.Data.Zentanix.Extensions;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Newtonsoft.Json;

namespace ZentanixServer;

/// <summary>
/// Paths under the server's address, each the URL setting of one client:
/// /adfs/oauth2/token (AdfsAuthenticationClient), /authorization/token and /authorization/entra
/// (ZentanixAuthorizationClient), /vehicle/network (VehicleNetworkClient), /tsb (TsbSsmClient),
/// /consent (UserConsentClient), /security/level (SecurityClient), /security/code
/// (SecurityTypeClient), /packaging/manifest (AppPackagingClient), /nastf (KeyTokenClient),
/// /fma/authorize and /fma/token (FmaLoginService's authUrl and accessTokenUrl), /mps (its mpsUrl).
/// </summary>
public static class Server
{
    public static async Task Main(string[] args)
    {
        var app = await StartAsync(args.SkipWhile(a => a != "--urls").Skip(1).FirstOrDefault() ?? "http://127.0.0.1:5080");
        Console.WriteLine("Zentanix stand-in listening on " + string.Join(", ", app.Urls));
        await app.WaitForShutdownAsync();
    }

    /// <summary>
    /// Starts the server on the given address (port 0 picks a free port; app.Urls tells which);
    /// StopAsync on the returned application stops it. Data is read from dataDirectory, by
    /// default the data folder beside this assembly.
    /// </summary>
    public static async Task<WebApplication> StartAsync(string url, string dataDirectory = null)
    {
        dataDirectory ??= Path.Combine(AppContext.BaseDirectory, "data");
        var vehicles = JsonNode.Parse(File.ReadAllText(Path.Combine(dataDirectory, "vehicles.json")))["vehicles"].AsArray();
        var data = JsonNode.Parse(File.ReadAllText(Path.Combine(dataDirectory, "server.json")));
        var tokens = new Tokens((int)data["tokenMinutes"]);
        var codes = new ConcurrentDictionary<string, (string UserId, string Challenge, string ClientId, string RedirectUri)>();
        var consents = new ConcurrentQueue<JsonObject>();

        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls(url);
        var app = builder.Build();

        JsonNode User(string id) => data["users"].AsArray().FirstOrDefault(u => (string)u["userId"] == id);
        JsonNode Vehicle(string vin) => vehicles.FirstOrDefault(v => (string)v["vin"] == vin);
        JsonNode Module(string vin, string address) => Vehicle(vin)?["modules"].AsArray().FirstOrDefault(m => Convert.ToInt32((string)m["address"], 16) == Convert.ToInt32(address, 16));
        JsonNode Signed(HttpRequest r) => tokens.Check(Bearer(r), "zentanix");
        IResult Unauthorized(HttpRequest r, string message = "Missing, invalid or expired token") => Json(Error(401, "Unauthorized", message, r.Path), 401);

        // Any failure answers 500 with the JSON error reply the clients read.
        app.Use(async (context, next) =>
        {
            try
            {
                await next(context);
            }
            catch (Exception ex) when (!context.Response.HasStarted)
            {
                context.Response.StatusCode = 500;
                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(JsonConvert.SerializeObject(Error(500, "Internal Server Error", ex.Message, context.Request.Path)));
            }
        });

        // Identity provider (dealers): OAuth2 password grant.
        app.MapPost("/adfs/oauth2/token", async (HttpRequest r) =>
        {
            var form = await r.ReadFormAsync();
            var user = User(form["username"]);
            if (form["grant_type"] != "password" || (string)user?["type"] != "DEALER" || (string)user["password"] != form["password"])
                return Json(new { error = "invalid_grant", error_description = "Invalid user name or password" }, 400);
            return Json(new AdfsTokenResponse { IdToken = tokens.Issue("id", (string)user["userId"], "DEALER") });
        });

        // Zentanix token: for a dealer's identity token, an aftermarket CAT token, or user ID and password.
        app.MapPost("/authorization/token", async (HttpRequest r) =>
        {
            var request = ReadSoap<GetTokenRequestType>(await Body(r));
            string identity = r.Headers["identitytoken"], cat = r.Headers["cattoken"];
            var user = !string.IsNullOrEmpty(identity) ? User((string)tokens.Check(identity, "id")?["sub"])
                : !string.IsNullOrEmpty(cat) ? User((string)tokens.Check(cat, "cat")?["sub"])
                : (string)User(request.UserID)?["password"] == request.Password ? User(request.UserID) : null;
            if (user == null)
                return Soap(new AuthorizationServiceFaultType { message = identity + cat == "" ? "Invalid user ID or password" : "Invalid or expired sign-in token" }, 401);
            return Soap(new GetTokenResponseType
            {
                userId = (string)user["userId"],
                account = (string)user["account"],
                countryCode = (string)user["country"],
                securedToken = tokens.Issue("zentanix", (string)user["userId"], (string)user["type"])
            });
        });

        // Zentanix token for a dealer's Entra token (the identity provider's identity token here).
        app.MapPost("/authorization/entra", (HttpRequest r) =>
        {
            var user = User((string)tokens.Check(Bearer(r), "id")?["sub"]);
            return user == null ? Results.Text("Invalid or expired Entra token", statusCode: 401)
                : Results.Text(tokens.Issue("zentanix", (string)user["userId"], (string)user["type"]));
        });

        // Vehicle network by VIN: a malformed VIN is an error, an unknown one an unsuccessful answer.
        app.MapPost("/vehicle/network", async (HttpRequest r) =>
        {
            if (Signed(r) == null)
                return Unauthorized(r);
            string vin = (await r.ReadFormAsync())["vin"];
            if (vin == null || !Regex.IsMatch(vin, "^[A-HJ-NPR-Z0-9]{17}$"))
                return Json(Error(500, "Internal Server Error", $"Invalid VIN '{vin}'", r.Path), 500);
            var vehicle = Vehicle(vin);
            return Json(vehicle == null
                ? new VehicleNetwork { Vin = vin, ResponseInfo = new ResponseInfo { Message = $"Vehicle {vin} not found" }, LogicalNetworks = new(), PhysicalNetworks = new(), Modules = new() }
                : Network(vehicle, vehicles.IndexOf(vehicle) + 1));
        });

        // TSB/SSM articles of a VIN, each listed under the trouble codes it names.
        app.MapGet("/tsb/{vin}/{country}/{lang}", (HttpRequest r, string vin) =>
        {
            if (Signed(r) == null)
                return Unauthorized(r);
            if (Vehicle(vin) == null)
                return Json(Error(404, "Not Found", $"Vehicle {vin} not found", r.Path), 404);
            var articles = data["articles"][vin]?.AsArray() ?? new JsonArray();
            bool Names(JsonNode article, string dtc) => article["dtcs"].AsArray().Any(d => (string)d == dtc);
            var dtcs = articles.SelectMany(a => a["dtcs"].AsArray().Select(d => (string)d)).Distinct();
            var xml = new XElement("TSB-SSMs",
                new XElement("symptoms", new XElement("symptom", new XAttribute("id", "DTCs"), new XAttribute("codeDesc", "DTCs"),
                    dtcs.Select(dtc => new XElement("symptom", new XAttribute("id", dtc), new XAttribute("codeDesc", dtc),
                        articles.Where(a => Names(a, dtc)).Select(a => new XElement("article", new XAttribute("id", (string)a["id"]))))))),
                new XElement("articles", articles.Select(a => new XElement("article", new XAttribute("id", (string)a["id"]),
                    new XAttribute("date", (string)a["date"]), new XAttribute("type", (string)a["type"]), (string)a["title"]))));
            return Results.Text(xml.ToString(), "application/xml");
        });

        // User consent: recorded per user; GET lists the user's records.
        app.MapPost("/consent", async (HttpRequest r) =>
        {
            var user = Signed(r);
            if (user == null)
                return Unauthorized(r);
            var consent = JsonNode.Parse(await Body(r)).AsObject();
            consent["userId"] = (string)user["sub"];
            consent["country"] = r.Query["country"].ToString();
            consent["lang"] = r.Query["lang"].ToString();
            consents.Enqueue(consent);
            return Results.Ok();
        });
        app.MapGet("/consent", (HttpRequest r) => Events.List(consents, Signed(r)));

        // Security access: the key for a module's seed, the incode for its outcode; both are the
        // value XOR the module's security constant, byte by byte, as the simulated module checks.
        // Aftermarket users also need a key token for the VIN.
        async Task<IResult> Security<T, TResponse>(HttpRequest r, Func<T, (string Vin, string Address)> target, Func<T, string, TResponse> answer)
        {
            var request = ReadSoap<T>(await Body(r));
            var (vin, address) = target(request);
            var user = Signed(r);
            if (user == null)
                return Soap(new VehicleSecurityFaultType { message = "Missing, invalid or expired token" }, 401);
            if ((string)user["utype"] == "AFTERMARKET" && (string)tokens.Check(r.Headers["keytoken"], "key")?["vin"] != vin)
                return Soap(new VehicleSecurityFaultType { message = $"A key token for {vin} is required" }, 401);
            var constant = (string)Module(vin, address)?["securityConstant"];
            return constant == null ? Soap(new VehicleSecurityFaultType { message = $"No security data for module {address} of {vin}" }, 500)
                : Soap(answer(request, constant));
        }
        app.MapPost("/security/level", (HttpRequest r) => Security<GetSecurityLevelRequestType, GetSecurityLevelResponseType>(r, q => (q.VIN, q.ModuleAddress),
            (q, constant) => new GetSecurityLevelResponseType { SecurityLevelResponse = new SecurityLevelResponseType { Key = Xor(q.Seed, constant), Message = "OK" } }));
        app.MapPost("/security/code", (HttpRequest r) => Security<GetSecurityCodeRequestType, GetSecurityCodeResponseType>(r, q => (q.VIN, q.ModuleAddress),
            (q, constant) => new GetSecurityCodeResponseType { SecurityResponse = new SecurityResponseType { Incode = Xor(q.OutCode, constant), Message = "OK", type = q.SecurityRequestType } }));

        // Application manifest: the applications of server.json and each module's node-to-MDX mapping.
        app.MapPost("/packaging/manifest", async (HttpRequest r) =>
        {
            var request = ReadSoap<GetApplicationManifestRequestType>(await Body(r));
            if (Signed(r) == null)
                return Soap(new ApplicationPackagingFault { message = "Missing, invalid or expired token" }, 401);
            var vehicle = Vehicle(request.VIN);
            if (vehicle == null)
                return Soap(new ApplicationPackagingFault { message = $"Vehicle {request.VIN} not found" }, 500);
            return Soap(new GetApplicationManifestResponse
            {
                ApplicationList = data["applications"].AsArray().Select(a => new ApplicationType
                {
                    applicationID = (string)a["id"], title = (string)a["title"], version = (string)a["version"],
                    isSecureApp = (bool)a["secure"], isSecureAppSpecified = true, languageCode = request.LanguageCode, countryCode = request.CountryCode
                }).ToArray(),
                VehiclePackagingInfo = new VehiclePackagingInfoType
                {
                    NodeToMdxMapping = vehicle["modules"].AsArray().Select(m => new NodeType1
                    {
                        address = $"0x{Convert.ToInt32((string)m["address"], 16):X4}", mdx = "MDX-" + (string)m["partNumber"]
                    }).ToArray()
                }
            });
        });

        // NASTF key token for one VIN, and the SERMI countries.
        app.MapPost("/nastf/keytoken", async (HttpRequest r) =>
        {
            if (Signed(r) == null)
                return Unauthorized(r);
            var request = JsonConvert.DeserializeObject<KeyTokenRequest>(await Body(r));
            if (!data["nastfUsers"].AsArray().Any(u => (string)u["userName"] == request.UserName && (string)u["password"] == request.Password))
                return Unauthorized(r, "Invalid NASTF ID or key");
            if (Vehicle(request.VIN) == null)
                return Json(Error(404, "Not Found", $"Vehicle {request.VIN} not found", r.Path), 404);
            return Results.Text(tokens.Issue("key", request.UserName, "NASTF", request.VIN));
        });
        app.MapGet("/nastf/sermi/countries", (HttpRequest r) => Signed(r) == null ? Unauthorized(r)
            : Json(new SermiCountries { Countries = data["sermiCountries"].AsArray().Select(c => (string)c).ToArray() }));

        // Aftermarket login: the browser's authorize page (user name and password in the query,
        // as the sign-in page would post them), then the code exchange with its PKCE verifier.
        app.MapGet("/fma/authorize", (HttpRequest r) =>
        {
            var q = r.Query;
            var user = User(q["username"]);
            var granted = (string)user?["type"] == "AFTERMARKET" && (string)user["password"] == q["password"] && q["code_challenge_method"] == "S256";
            var code = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(24));
            if (granted)
                codes[code] = ((string)user["userId"], q["code_challenge"], q["client_id"], q["redirect_uri"]);
            string redirect = q["redirect_uri"];
            return Results.Redirect(redirect + (redirect.Contains('?') ? "&" : "?") + (granted ? "code=" + code : "error=access_denied"));
        });
        app.MapPost("/fma/token", async (HttpRequest r) =>
        {
            var form = await r.ReadFormAsync();
            var challenge = Base64Url.EncodeToString(SHA256.HashData(Encoding.UTF8.GetBytes(form["code_verifier"].ToString())));
            if (form["grant_type"] != "authorization_code" || !codes.TryRemove(form["code"].ToString(), out var grant)
                || grant.Challenge != challenge || grant.ClientId != form["client_id"] || grant.RedirectUri != form["redirect_uri"])
                return Json(new { error = "invalid_grant" }, 403);
            return Json(new { access_token = tokens.Issue("access", grant.UserId, "AFTERMARKET") });
        });

        // MPS: the CAT token for an access token, and the profile of a CAT token's user.
        app.MapPost("/mps/api/token/v2/cat-with-b2c-access-token", async (HttpRequest r) =>
        {
            var access = tokens.Check((string)JsonNode.Parse(await Body(r))?["idpToken"], "access");
            if (string.IsNullOrEmpty(r.Headers["Application-Id"]) || access == null)
                return Unauthorized(r, "Missing Application-Id or invalid access token");
            return Json(new { catToken = tokens.Issue("cat", (string)access["sub"], "AFTERMARKET") });
        });
        app.MapGet("/mps/api/user-profile-lookup/v1/users/me", (HttpRequest r) =>
        {
            var user = User((string)tokens.Check(r.Headers["Auth-Token"], "cat")?["sub"]);
            if (string.IsNullOrEmpty(r.Headers["Application-Id"]) || user == null)
                return Unauthorized(r, "Missing Application-Id or invalid Auth-Token");
            return Json(new
            {
                httpStatus = 200, status = 200, requestStatus = "SUCCESS",
                identifiers = new { username = (string)user["userId"] }, userGuid = (string)user["guid"],
                names = new { firstName = (string)user["firstName"], lastName = (string)user["lastName"] },
                emails = new { email = (string)user["email"] }, country = new { countryCode = (string)user["country"] }
            });
        });

        Events.Map(app, Signed);
        await app.StartAsync();
        return app;
    }

    /// <summary>
    /// The vehicle network reply: bus 1 is the high-speed CAN on pins 6/14, bus 2 the second CAN on
    /// pins 3/11 at the vehicle's secondary bus rate; physical networks carry suffixed names.
    /// </summary>
    private static VehicleNetwork Network(JsonNode vehicle, int id)
    {
        Network Logical(int bus) => bus == 1
            ? new Network { Name = "HS-CAN1", Protocol = "CAN", DataRate = 500_000, DlcName = "HS-CAN", Pins = new[] { 6, 14 } }
            : new Network { Name = "HS-CAN2", Protocol = "CAN", DataRate = (int)vehicle["secondaryBusRate"], DlcName = "MS-CAN", Pins = new[] { 3, 11 } };
        Network Physical(int bus) => new Network { Name = bus == 1 ? "HS-CAN1 (int)" : "HS-CAN2 (ext)", Protocol = "CAN", DataRate = Logical(bus).DataRate, Pins = Logical(bus).Pins };
        var modules = vehicle["modules"].AsArray();
        var buses = modules.Select(m => (int)m["bus"]).Distinct().Order().ToList();
        return new VehicleNetwork
        {
            ProdSpecId = $"PS{id:D4}",
            Id = id.ToString(),
            Vin = (string)vehicle["vin"],
            Year = (int)vehicle["year"],
            Make = (string)vehicle["make"],
            Model = (string)vehicle["model"],
            DisplayName = (string)vehicle["displayName"],
            Features = JsonConvert.DeserializeObject<Features>(vehicle["features"]?.ToJsonString() ?? "null"),
            ResponseInfo = new ResponseInfo { Success = true, Message = "OK" },
            LogicalNetworks = buses.Select(Logical).ToList(),
            PhysicalNetworks = buses.Select(Physical).ToList(),
            Modules = modules.Select(m => new Module
            {
                Address = Convert.ToInt32((string)m["address"], 16),
                addressAsString = (string)m["address"],
                Acronym = (string)m["acronym"],
                Specification = (string)m["specification"],
                LogicalNetwork = Logical((int)m["bus"]),
                PhysicalNetwork = Physical((int)m["bus"]),
                Present = true,
                DataIdentifiers = m["dids"]?.AsObject().Select(d => Convert.ToInt32(d.Key, 16)).ToArray() ?? Array.Empty<int>()
            }).ToList()
        };
    }

    private static string Xor(string hex, string constant)
    {
        var c = Convert.FromHexString(constant);
        return Convert.ToHexString(Convert.FromHexString(hex).Select((b, i) => (byte)(b ^ c[i % c.Length])).ToArray());
    }

    private static ResponseError Error(int status, string error, string message, string path) =>
        new ResponseError { Timestamp = DateTime.UtcNow, Status = status, Error = error, Message = message, Path = path };

    private static IResult Json(object body, int status = 200) => Results.Text(JsonConvert.SerializeObject(body), "application/json", Encoding.UTF8, status);

    private static IResult Soap<T>(T body, int status = 200) => Results.Text(SoapEnvelopeExtensions.Serialize(body), "text/xml", Encoding.UTF8, status);

    private static T ReadSoap<T>(string body) => body.XmlDeserializeFromString<SoapEnvelope<T>>().Body;

    private static string Bearer(HttpRequest r)
    {
        var header = r.Headers.Authorization.ToString();
        return header.StartsWith("Bearer ") ? header.Substring(7) : null;
    }

    internal static async Task<string> Body(HttpRequest r)
    {
        using var reader = new StreamReader(r.Body);
        return await reader.ReadToEndAsync();
    }

    /// <summary>
    /// Tokens in JWT form (HS256 with a key made at each start) carrying the user (sub), the user
    /// type (utype), what the token is for (use), a VIN for key tokens, and the expiry (exp).
    /// </summary>
    private sealed class Tokens(int minutes)
    {
        private readonly byte[] _key = RandomNumberGenerator.GetBytes(32);

        public string Issue(string use, string subject, string userType, string vin = null)
        {
            var payload = new JsonObject { ["sub"] = subject, ["utype"] = userType, ["use"] = use, ["vin"] = vin, ["exp"] = DateTimeOffset.UtcNow.AddMinutes(minutes).ToUnixTimeSeconds() };
            var signed = Base64Url.EncodeToString("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"u8) + "." + Base64Url.EncodeToString(Encoding.UTF8.GetBytes(payload.ToJsonString()));
            return signed + "." + Sign(signed);
        }

        /// <summary>
        /// The token's claims when this server signed it for this use and it has not expired; else null.
        /// </summary>
        public JsonNode Check(string token, string use)
        {
            var parts = token?.Split('.');
            if (parts?.Length != 3 || !CryptographicOperations.FixedTimeEquals(Encoding.ASCII.GetBytes(Sign(parts[0] + "." + parts[1])), Encoding.ASCII.GetBytes(parts[2])))
                return null;
            var claims = JsonNode.Parse(Base64Url.DecodeFromChars(parts[1]));
            return (string)claims["use"] == use && (long)claims["exp"] > DateTimeOffset.UtcNow.ToUnixTimeSeconds() ? claims : null;
        }

        private string Sign(string data) => Base64Url.EncodeToString(HMACSHA256.HashData(_key, Encoding.ASCII.GetBytes(data)));
    }
}
