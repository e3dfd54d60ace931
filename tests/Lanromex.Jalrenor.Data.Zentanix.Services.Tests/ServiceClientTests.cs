using System.Buffers.Text;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Lanromex.Jalrenor.Data.Fma.Services;
using Lanromex.Jalrenor.Data.Fma.Services.Clients;
using Lanromex.Jalrenor.Data.Zentanix.Exceptions;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Repositories;
using Lanromex.Jalrenor.Data.Zentanix.Services.Clients;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Xunit;

namespace Lanromex.Jalrenor.Data.Zentanix.Services.Tests;

/// <summary>
/// The stand-in server on a free loopback port, and the first vehicle of the data it serves.
/// </summary>
public class ServerFixture : IAsyncLifetime
{
    private WebApplication _server;

    public string Url { get; private set; }

    /// <summary>
    /// The first vehicle in data/vehicles.json is the one every test uses.
    /// </summary>
    public JsonNode Vehicle { get; } = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "vehicles.json")))["vehicles"][0];

    public string Vin => (string)Vehicle["vin"];

    /// <summary>
    /// Picks the first module that has a security constant; First throws if no module has one.
    /// </summary>
    public JsonNode SecuredModule => Vehicle["modules"].AsArray().First(m => m["securityConstant"] != null);

    /// <summary>
    /// A new repository is built on each access, pointing at the server's three token endpoints.
    /// </summary>
    public AuthenticationRepository Authentication => new(Url + "/adfs/oauth2/token", Url + "/authorization/token", Url + "/authorization/entra");

    public async Task InitializeAsync()
    {
        // Port 0 lets the OS pick a free port, so the real address is read from Urls after the
        // server starts.
        _server = await ZentanixServer.Server.StartAsync("http://127.0.0.1:0");
        Url = _server.Urls.First();
    }

    public Task DisposeAsync() => _server.StopAsync();

    /// <summary>
    /// Signs in with user ID and password, the app's way when it holds no identity or CAT token.
    /// </summary>
    public async Task<string> SignIn(string user, string password) =>
        (await Authentication.GetAftermarketAuthenticationToken(new GetTokenRequestType { UserID = user, Password = password })).securedToken;
}

/// <summary>
/// IClassFixture makes every test in this class share one server.
/// </summary>
public class ServiceClientTests(ServerFixture server) : IClassFixture<ServerFixture>
{
    private const string Callback = "diagnow://login";
    private const string UnknownVin = "1SMPL0AA0A0000000";

    /// <summary>
    /// Each call signs in again and returns a new secured token.
    /// </summary>
    private Task<string> Dealer() => server.SignIn("dealer1", "dealer-pass");

    /// <summary>
    /// A new repository and client are built for each call.
    /// </summary>
    private VehicleNetworkRepository Network() => new(new VehicleNetworkClient(server.Url + "/vehicle/network", "dealer1", "DEALER", "US", "en"));

    [Fact]
    public async Task DealerSignsInAtTheIdentityProviderThenGetsZentanixTokens()
    {
        var adfs = await server.Authentication.GetAdfsToken(new AdfsTokenRequest { ClientId = "diagnow", UserName = "dealer1", Password = "dealer-pass", Resource = "zentanix" });
        var token = await server.Authentication.GetAuthenticationToken(adfs.IdToken, new GetTokenRequestType { UserType = UserTypeType.DEALER });
        var entraToken = await server.Authentication.GetDealerEntraZentanixTokenAsync("1.0", adfs.IdToken, DateTime.UtcNow.ToString("o"), Guid.NewGuid().ToString());

        Assert.Equal("dealer1", token.userId);
        // Both the token from the ID token exchange and the Entra token are accepted by the
        // vehicle network endpoint.
        foreach (var securedToken in new[] { token.securedToken, entraToken })
            Assert.True((await Network().GetVehicleNetwork(server.Vin, securedToken)).ResponseInfo.Success);
    }

    [Fact]
    public async Task AftermarketUserSignsInThroughFmaAndTheCatToken()
    {
        // PKCE with S256: the challenge is the base64url SHA-256 of the verifier, and the token
        // exchange must later present that same verifier.
        var verifier = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(32));
        var challenge = Base64Url.EncodeToString(SHA256.HashData(Encoding.UTF8.GetBytes(verifier)));
        // The browser's part (WebAuthenticator): the sign-in page redirects to the callback with a code.
        var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        // Automatic redirects are turned off so the Location header, which carries the code, can
        // be read.
        var redirect = (await browser.GetAsync($"{server.Url}/fma/authorize?tenant=1&response_type=code&scope=openid&redirect_uri={Callback}&code_challenge={challenge}&code_challenge_method=S256&client_id=diagnow&username=tech1&password=tech-pass")).Headers.Location.ToString();
        // Takes everything after the first "code=" in the redirect as the code.
        var code = redirect.Substring(redirect.IndexOf("code=") + 5);
        var tokenClient = new AccessTokenClient(server.Url + "/fma/token", Callback);
        var fma = new FmaLoginService(server.Url + "/fma/authorize?tenant=1", server.Url + "/fma/token", Callback, server.Url + "/mps");

        // The code is exchanged for an access token, then for a CAT bundle, and the CAT token is
        // then used for the profile and the app token.
        var access = await tokenClient.GetAccessTokenResponse(code, verifier, "diagnow");
        var cat = await fma.GetCatBundle("diagnow", access.AccessToken);
        var profile = await fma.GetUserProfile("diagnow", cat.CatToken);
        var token = await server.Authentication.GetAftermarketAuthenticationToken(cat.CatToken, new GetTokenRequestType { UserType = UserTypeType.AFTERMARKET });

        Assert.Equal(("tech1", "terry@garage.example"), (profile.identifier.UserId, profile.email.email));
        Assert.Equal("tech1", token.userId);
        // A code is good for one exchange only.
        await Assert.ThrowsAsync<UnauthorizedAccessException>(() => tokenClient.GetAccessTokenResponse(code, verifier, "diagnow"));
    }

    [Fact]
    public async Task VehicleNetworkListsTheModulesOnCleanedNetworkNames()
    {
        // Module acronyms must come back in the same order as in the data file.
        var network = await Network().GetVehicleNetwork(server.Vin, await Dealer());

        Assert.Equal(server.Vehicle["modules"].AsArray().Select(m => (string)m["acronym"]), network.Modules.Select(m => m.Acronym));
        Assert.Equal(new[] { "HSCAN1", "HSCAN2" }, network.PhysicalNetworks.Select(n => n.Name));
        Assert.All(network.Modules, m => Assert.Contains(m.PhysicalNetwork.Name, new[] { "HSCAN1", "HSCAN2" }));
        // The logical network that includes pin 3 carries the vehicle's secondary bus rate.
        Assert.Equal((int)server.Vehicle["secondaryBusRate"], network.LogicalNetworks.Single(n => n.Pins.Contains(3)).DataRate);
        Assert.True(int.TryParse(network.Id, out _));
    }

    [Fact]
    public async Task ArticlesOfTheVinAreFoundForATroubleCode()
    {
        var articles = new ArticleRepository(server.Url + "/tsb", "US", "en");

        // GetArticles loads the articles into the repository, and GetArticlesForSymptom then
        // filters what was loaded.
        await articles.GetArticles(server.Vin, await Dealer());

        Assert.Equal(new[] { "TSB-21-2101", "TSB-22-2188" }, articles.GetArticlesForSymptom(server.Vin, "P0420").Select(a => a.Id));
    }

    [Fact]
    public async Task ConsentIsRecordedForTheUser()
    {
        var token = await server.SignIn("tech1", "tech-pass");

        await new UserConsentClient(server.Url + "/consent", "US", "en").SubmitUserConsent("privacy", 1.5, token);

        // The record is read back from the server with the same bearer token, and the first entry
        // is checked.
        var http = new HttpClient { DefaultRequestHeaders = { { "Authorization", "Bearer " + token } } };
        var record = JsonNode.Parse(await http.GetStringAsync(server.Url + "/consent"))[0];
        Assert.Equal(("privacy", 1.5, "US"), ((string)record["consentType"], (double)record["consentTypeVersion"], (string)record["country"]));
    }

    [Fact]
    public async Task VehicleModelSubmissionReleasesItsFileAndXmlIsPostedAsUtf8()
    {
        var feature = new Feature { Code = "X" };
        // One Feature instance fills every primary feature slot.
        var features = new Features { MinorFeatures = new(), PrimaryFeatures = new PrimaryFeatures { VehicleLine = feature, BodyCabStyle = feature, VersionSeries = feature,
            Engine = feature, Transmission = feature, DriveType = feature, AxleRatio = feature, Emissions = feature, MobileAirConditioning = feature, TireSize = feature } };
        var client = new VehicleModelServiceV3Client(server.Vin, "token", "dealer1", "diagnow", "US", "en", features, DateTime.Today, 2021);
        var app = WebApplication.CreateSlimBuilder().Build();
        app.Urls.Add("http://127.0.0.1:0");
        // The local endpoint echoes the request body as text, so the reply shows exactly what was
        // posted.
        app.MapPost("/", (HttpRequest r) => new StreamReader(r.Body).ReadToEndAsync());
        await app.StartAsync();

        await client.GetSubmitVehicleModelResponse();
        // postXMLData runs synchronously, so it goes to the thread pool. The non-ASCII characters
        // come back intact only if the body was encoded as UTF-8.
        var reply = await Task.Run(() => client.postXMLData(app.Urls.First(), "<name>Zoë Müller</name>"));
        await app.StopAsync();

        // The file opens for this test alone only once the submission has closed it.
        new FileStream(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EVIS_FILE.gz"), FileMode.Open, FileAccess.ReadWrite, FileShare.None, 1, FileOptions.DeleteOnClose).Dispose();
        Assert.Equal("<name>Zoë Müller</name>", reply);
    }

    [Fact]
    public async Task DealerGetsTheKeyForAModuleSeed()
    {
        var constant = Convert.FromHexString((string)server.SecuredModule["securityConstant"]);
        // The seed is one '5' hex digit for each nibble of the constant, so every seed byte is
        // 0x55.
        var request = new GetSecurityLevelRequestType { VIN = server.Vin, ModuleAddress = (string)server.SecuredModule["address"], Seed = new string('5', constant.Length * 2), SecurityLevel = "01" };

        var response = await new SecurityRepository(server.Url + "/security/level").GetSecurityLevel(request, await Dealer(), null);

        // The expected key is the constant XOR-ed with 0x55 byte by byte; for example, a constant
        // byte 0x12 gives 0x47.
        Assert.Equal(Convert.ToHexString(constant.Select(c => (byte)(c ^ 0x55)).ToArray()), response.SecurityLevelResponse.Key);
    }

    [Fact]
    public async Task AftermarketUserGetsAnIncodeWithANastfKeyToken()
    {
        var token = await server.SignIn("tech1", "tech-pass");
        var keyTokens = new KeyTokenRepository(new KeyTokenClient(server.Url + "/nastf"));
        var securityCodes = new SecurityTypeRepository(server.Url + "/security/code");
        // An outcode equal to the module's constant gives an incode of zeros.
        var request = new GetSecurityCodeRequestType { VIN = server.Vin, ModuleAddress = (string)server.SecuredModule["address"], OutCode = (string)server.SecuredModule["securityConstant"], SecurityRequestType = "PATS", UserType = UserTypeType.AFTERMARKET };

        // Without a NASTF key token, an aftermarket user cannot get a security code.
        await Assert.ThrowsAsync<UnauthorizedAccessException>(() => securityCodes.GetSecurityCode(request, token, null));
        var keyToken = await keyTokens.RequestKeyToken(new KeyTokenRequest { UserName = "NASTF-0001", Password = "nastf-key", VIN = server.Vin, LanguageCode = "en" }, token);

        Assert.Matches("^0+$", (await securityCodes.GetSecurityCode(request, token, keyToken)).SecurityResponse.Incode);
        Assert.Contains("DE", await keyTokens.RequestSERMICountries(token));
        // A wrong NASTF password gives null rather than an exception.
        Assert.Null(await keyTokens.RequestKeyToken(new KeyTokenRequest { UserName = "NASTF-0001", Password = "wrong", VIN = server.Vin }, token));
    }

    [Fact]
    public async Task ManifestMapsEachModuleToItsMdx()
    {
        var repository = new AppPackagingRepository(server.Url + "/packaging/manifest");

        await repository.GetAppPackagingResponse(new GetApplicationManifestRequestType { VIN = server.Vin, LanguageCode = "en", CountryCode = "US" }, await Dealer());

        // Each address is parsed as hex and written as four digits with 0x; for example, "726"
        // becomes "0x0726".
        Assert.Equal(server.Vehicle["modules"].AsArray().Select(m => $"0x{Convert.ToInt32((string)m["address"], 16):X4}"),
            repository.appPackagingResult.VehiclePackagingInfo.NodeToMdxMapping.Select(n => n.address));
        Assert.Contains(repository.appPackagingResult.ApplicationList, a => a.applicationID == "PATS" && a.isSecureApp);
    }

    [Fact]
    public async Task VehicleErrorsReachTheCaller()
    {
        var token = await Dealer();

        // A token the server does not accept gives UnauthorizedAccessException with the server's
        // message.
        var unauthorized = await Assert.ThrowsAsync<UnauthorizedAccessException>(() => Network().GetVehicleNetwork(server.Vin, "expired"));
        var error = await Assert.ThrowsAsync<ResponseErrorException>(() => Network().GetVehicleNetwork("NOT-A-VIN", token));
        // An unknown but well-formed VIN does not throw; it returns a response whose Success flag
        // is false.
        var unknown = await Network().GetVehicleNetwork(UnknownVin, token);

        Assert.Equal("Missing, invalid or expired token", unauthorized.Message);
        Assert.Equal(500, error.ResponseError.Status);
        Assert.False(unknown.ResponseInfo.Success);
        // Articles for an unknown VIN come back as null.
        Assert.Null(await new ArticleRepository(server.Url + "/tsb", "US", "en").GetArticles(UnknownVin, token));
    }

    [Fact]
    public async Task SignInAndSecurityFaultsReachTheCaller()
    {
        var request = new GetSecurityLevelRequestType { VIN = UnknownVin, ModuleAddress = (string)server.SecuredModule["address"], Seed = "00" };

        await Assert.ThrowsAsync<UnauthorizedAccessException>(() => server.SignIn("dealer1", "wrong"));
        await Assert.ThrowsAsync<UnauthorizedAccessException>(() => server.Authentication.GetAdfsToken(new AdfsTokenRequest { UserName = "dealer1", Password = "wrong" }));
        // No security data exists for the unknown VIN, so the request fails with
        // ResponseErrorException and a message starting "No security data".
        var fault = await Assert.ThrowsAsync<ResponseErrorException>(async () => await new SecurityRepository(server.Url + "/security/level").GetSecurityLevel(request, await Dealer(), null));

        Assert.StartsWith("No security data", fault.Message);
    }
}
