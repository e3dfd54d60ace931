/*
 * Runs the communication layer against a test server and a simulated dongle and vehicle.
 * ServerFixture starts the server once for the class on a loopback port the OS chooses, and signs
 * a dealer in to get a token. Each test instance copies the vehicle data to its own temp file and
 * points DIAGNOW_VEHICLES at it. Scan sets DIAGNOW_VIN and finds the dongle, and Session wraps it
 * in a VirtualNetwork wired to the server's repositories. Tests that need to watch or alter the
 * Bluetooth traffic put a KeptGattDevice around the found device in _vci, which Session then
 * reuses.
 */
using System.Diagnostics;
using Lanromex.Jalrenor.BluetoothLE;
using Lanromex.Jalrenor.BluetoothLE.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Exceptions;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.OpenXC.Ble;
using Lanromex.Jalrenor.Comms.OpenXC.Exceptions;
using Lanromex.Jalrenor.Data.Zentanix.Constants;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Repositories;
using Lanromex.Jalrenor.Data.Zentanix.Services.Clients;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Lanromex.Jalrenor.Comms.OpenXC.Tests;

/// <summary>
/// The stand-in server on a free loopback port, and a dealer's token for it.
/// </summary>
public class ServerFixture : IAsyncLifetime
{
    private WebApplication _server;

    public string Url { get; private set; }

    public string Token { get; private set; }

    public async Task InitializeAsync()
    {
        // The dongle's replies are handed on through PLINQ on the thread pool, within the modules'
        // 500 ms timeouts: a pool that starts with two threads on a small host answers too late.
        ThreadPool.SetMinThreads(16, 16);
        // Port 0 lets the OS pick a free port, and the address actually bound is read back from
        // Urls.
        _server = await ZentanixServer.Server.StartAsync("http://127.0.0.1:0");
        Url = _server.Urls.First();
        var signIn = new AuthenticationRepository(Url + "/adfs/oauth2/token", Url + "/authorization/token", Url + "/authorization/entra");
        // The dealer's token is what SelectVin and DiscoverNetwork are given later.
        Token = (await signIn.GetAftermarketAuthenticationToken(new GetTokenRequestType { UserID = "dealer1", Password = "dealer-pass" })).securedToken;
    }

    public Task DisposeAsync() => _server.StopAsync();
}

/// <summary>
/// The vehicle jobs as the app runs them: the locator finds the simulated dongle (stubs BLE), the
/// session (VirtualNetwork) talks through it to the simulated vehicle, with the vehicle network
/// from the stand-in server and the base data of stubs/data/base. Each test plugs the dongle into
/// its own copy of the vehicle data, so what one test clears stays cleared for it alone.
/// </summary>
public class VehicleJobTests(ServerFixture server) : IClassFixture<ServerFixture>, IAsyncLifetime
{
    private const string Vin = "1SMPL2BX5M0000001";
    private readonly string _vehicles = Path.GetTempFileName();
    private OpenXCInterface _vci;

    public Task InitializeAsync()
    {
        // The base data location and the environment variable are process-wide, so every test sets
        // them again before it runs.
        Settings.BaseDataLocation = Path.Combine(AppContext.BaseDirectory, "base");
        File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "vehicles.json"), _vehicles, true);
        Environment.SetEnvironmentVariable("DIAGNOW_VEHICLES", _vehicles);
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        // A test that never scanned leaves _vci null, and then disconnecting is skipped.
        if (_vci != null)
            await _vci.Disconnect();
        File.Delete(_vehicles);
    }

    private static async Task<OpenXCInterface> Scan(string vin)
    {
        Environment.SetEnvironmentVariable("DIAGNOW_VIN", vin);
        // The VIN is passed through the environment before scanning; SingleOrDefault gives null
        // when no device is found and throws when more than one is.
        return (OpenXCInterface)(await new OpenXCLocator().GetAvailableDevices(20)).SingleOrDefault();
    }

    /// <summary>
    /// The session over the found dongle, as the app wires it; with a VIN selected, its modules
    /// come from the server's vehicle network.
    /// </summary>
    private async Task<VirtualNetwork> Session(string vin = Vin, bool select = true)
    {
        // Keeps an interface the test set up itself, such as one over a KeptGattDevice; otherwise
        // it scans for the VIN.
        _vci ??= await Scan(vin);
        var network = new VirtualNetwork(_vci,
            new VehicleNetworkRepository(new VehicleNetworkClient(server.Url + "/vehicle/network", "dealer1", "DEALER", "US", "en")),
            new DiagnosticTroubleCodeRespository("en", "US"), new AcronymRepository("en", "US"), new MasterDidList2Repository("en", "US"),
            new MasterModuleListRepository("en", "US"), new ArticleRepository(server.Url + "/tsb", "US", "en"), null, null, null, null, null);
        network.CommunicationInterface = _vci;
        await _vci.Connect();
        // With select false no VIN is selected, for tests that read the VIN, run discovery or talk
        // to the dongle directly.
        if (select)
            await network.SelectVin(vin, server.Token);
        return network;
    }

    [Fact]
    public async Task ScanFindsTheDongleWhichConnects()
    {
        _vci = await Scan(Vin);

        Assert.Equal("OPENXC-VI-0001", _vci.Name);
        // A found dongle starts disconnected; Connect returns the new status, and State follows
        // it.
        Assert.Equal(ConnectionStatus.Disconnected, _vci.State);
        Assert.Equal(ConnectionStatus.Connected, await _vci.Connect());
        Assert.Equal(ConnectionStatus.Connected, _vci.State);
    }

    [Fact]
    public async Task ScanEndsAtItsTimeoutWhenTheAdapterStateStaysUnknown()
    {
        var locator = new OpenXCLocator { adapter = new UnknownAdapter() };

        // An adapter stuck in the Unknown state must make the scan give up with
        // BluetoothNotEnabledException, and WaitAsync fails the test after five seconds if the
        // scan hangs.
        await Assert.ThrowsAsync<BluetoothNotEnabledException>(() => locator.GetAvailableDevices(100).WaitAsync(TimeSpan.FromSeconds(5)));
    }

    private sealed class UnknownAdapter : Adapter
    {
        public override AdapterState State => AdapterState.Unknown;
    }

    [Fact]
    public async Task DongleGivesFirmwareVersionDeviceIdAndBatteryVoltage()
    {
        var network = await Session(select: false);

        Assert.Equal("8.0.0", await network.CommunicationInterface.GetFirmwareVersionAsync());
        Assert.Equal("SIM0000001", await _vci.Device.GetDeviceIdAsync());
        Assert.Equal(12614, (await _vci.Device.ReadBatteryVoltage()).Voltage);
    }

    [Fact]
    public async Task VinIsReadFromTheVehicle()
    {
        var network = await Session(select: false);

        Assert.Equal(Vin, await network.ReadVin());
    }

    [Fact]
    public async Task DiscoveryChecksTheVinReadsTheOdometerPingsEveryModuleAndReadsTheirCodes()
    {
        var network = await Session(select: false);

        Assert.True(await network.DiscoverNetwork(server.Token, Vin, true, true));

        Assert.Equal((48250, "km"), (network.OdometerValue, network.OdometerUnits));
        // Only modules that answered are listed, and RFA does not answer on this vehicle.
        Assert.Equal(new[] { "PCM", "BCM", "IPC", "ABS" }, network.Modules.Where(m => m.IsResponding).Select(m => m.Acronym));
        Assert.Equal(new[] { "P0420", "P0301" }, network.Module("PCM").ContinuousMemoryTroubleCodes.Select(c => c.DisplayId));
        Assert.Equal("C0035", network.Module("ABS").ContinuousMemoryTroubleCodes.Single().DisplayId);
    }

    [Fact]
    public async Task ModuleCodesAreReadThenCleared()
    {
        var pcm = (await Session()).Module("PCM");

        Assert.Equal(2, (await pcm.RequestContinuousMemoryTroubleCodesAsync()).Count());
        // Clearing with readDtcs returns the codes read afterwards, and none may remain.
        Assert.Empty(await pcm.ClearContinuousMemoryTroubleCodesAsync(readDtcs: true));
    }

    [Fact]
    public async Task ObdCodesAreReadThenCleared()
    {
        var network = await Session();

        await network.ReadObdDtcs();
        Assert.Equal(new[] { "P0420", "P0301" }, network.ObdTroubleCodes.Select(c => c.DisplayId));
        await network.ClearObdDtcs();
        await network.ReadObdDtcs();
        Assert.Empty(network.ObdTroubleCodes);
    }

    [Fact]
    public async Task ModuleEntersTheExtendedSessionAndReturnsToDefault()
    {
        var pcm = (await Session()).Module("PCM");

        Assert.True(await pcm.EnterDiagnosticSessionControlAsync());
        Assert.True(await pcm.ReturnToDefaultSession());
    }

    [Fact]
    public async Task TesterPresentRepeatsOnBothBusesUntilStopped()
    {
        // The found dongle's Bluetooth device is wrapped so that every write is recorded as hex.
        var ble = new KeptGattDevice((await Scan(Vin)).Device.Device);
        _vci = new OpenXCInterface(ble);
        var network = await Session(select: false);

        network.StartFunctionalTesterPresent();
        // Stopping right after starting must still leave exactly these four writes ending in 3E80,
        // in this order.
        network.StopFunctionalTesterPresent();

        Assert.Equal(new[] { "0301010107DF3E80", "0302010107DF3E80", "0301020107DF3E80", "0302020107DF3E80" },
            ble.Written.Where(w => w.EndsWith("3E80")));
    }

    [Fact]
    public async Task DisconnectEndsTheConnection()
    {
        var network = await Session();

        Assert.Equal(ConnectionStatus.Disconnected, await _vci.Disconnect());
        Assert.Equal(ConnectionStatus.Disconnected, _vci.State);
        // After disconnecting, a module ping returns false instead of throwing.
        Assert.False(await network.Module("PCM").PingAsync());
    }

    [Fact]
    public async Task ReplyTooShortForAnAddressIsPassedOverWhileTheBroadcastCollects()
    {
        await Session(select: false);

        // A broadcast request starts collecting replies, and the short frame is fed from another
        // thread while it waits.
        var replies = _vci.RequestAsync(new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0xDF, 0x3E, 0x00 } });
        await Task.Delay(100);
        // The fed frame has four payload bytes, too few to carry a reply address, and must be
        // skipped without ending the collection.
        await Task.Run(() => _vci.Device.ResponseBuilder.AddResponse(LoopbackDevice.Frame(0x0C, 0, 1, 0x11)));

        Assert.NotEmpty(await replies);
    }

    [Fact]
    public async Task BlockingRequestFromAThreadWithABusyContextIsAnswered()
    {
        await Session(select: false);

        var replies = Task.Run(() =>
        {
            // The worker thread gets a context that drops every posted callback, so the blocking
            // Request must not depend on posting back to its caller.
            SynchronizationContext.SetSynchronizationContext(new BusyContext());
            return _vci.Request(new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0xE0, 0x3E, 0x00 } });
        });

        // Racing the request against a five-second delay turns a hang into a failed assertion
        // instead of a stuck test.
        Assert.Same(replies, await Task.WhenAny(replies, Task.Delay(5000)));
        Assert.Single(await replies);
    }

    /// <summary>
    /// A UI thread that is blocked: what is posted to it never runs.
    /// </summary>
    private sealed class BusyContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback callback, object state) { }
    }

    [Fact]
    public async Task RequestWhileTheDongleIsStillConnectingFailsAsNotConnected()
    {
        // Connecting makes the wrapped device report that it is still connecting, so a request
        // must fail with ConnectionLostException.
        _vci = new OpenXCInterface(new KeptGattDevice((await Scan(Vin)).Device.Device) { Connecting = true });

        await Assert.ThrowsAsync<ConnectionLostException>(() => _vci.RequestAsync(new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0xE0, 0x3E, 0x00 } }));
    }

    [Fact]
    public async Task ModuleThatDoesNotAnswerGivesNoResponse()
    {
        var rfa = (await Session()).Module("RFA");

        await Assert.ThrowsAsync<NoResponseException>(() => rfa.RequestContinuousMemoryTroubleCodesAsync());
        // The failed request also marks the module as not responding.
        Assert.False(rfa.IsResponding);
    }

    [Fact]
    public async Task NegativeResponseGivesItsCodeAndNoValue()
    {
        var odometer = (await Session()).Module("IPC").Did(0x61BB);

        // The read returns the name of the negative response instead of a value, and the DID is
        // marked unsupported.
        Assert.Equal(nameof(NegativeResponseCode.RequestOutOfRange), await odometer.ReadAsync());
        Assert.False(odometer.IsSupported);
    }

    [Fact]
    public async Task SecondaryBusRunsAtTheVehiclesRateAndTheOdometerComesFromTheDidTheIpcHas()
    {
        const string vin = "1SMPL4CY7N0000002";
        var network = await Session(vin, select: false);

        Assert.True(await network.DiscoverNetwork(server.Token, vin, true));

        // Vehicle 2 reports 12034 on the odometer, and RFA, which does not answer on vehicle 1,
        // answers here.
        Assert.Equal(12034, network.OdometerValue);
        Assert.True(network.Module("RFA").IsResponding);
    }

    [Fact]
    public async Task RequestDoesNotWaitForTheDongleAck()
    {
        // DropAcks hides the dongle's [0, 4, 3, 1] ack notifications, so the ping must succeed
        // within a second without ever seeing one.
        var ble = new KeptGattDevice((await Scan(Vin)).Device.Device) { DropAcks = true };
        _vci = new OpenXCInterface(ble);
        var pcm = (await Session()).Module("PCM");

        var time = Stopwatch.StartNew();
        Assert.True(await pcm.PingAsync());
        Assert.InRange(time.ElapsedMilliseconds, 0, 1000);
    }

    [Fact]
    public async Task RepliesSpanningNotificationsSurviveAReconnect()
    {
        _vci = new OpenXCInterface(new KeptGattDevice((await Scan(Vin)).Device.Device));
        var network = await Session(select: false);

        // KeptGattDevice hands back the same characteristics after reconnecting, and a VIN read
        // that spans several notifications must still come through.
        await _vci.Disconnect();
        await _vci.Connect();

        Assert.Equal(Vin, await network.ReadVin());
    }
}
