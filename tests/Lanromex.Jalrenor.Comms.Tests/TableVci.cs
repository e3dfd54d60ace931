using Lanromex.Jalrenor.Comms.Domain.Abstractions;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Extensions;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.Enumerations;
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Comms.Tests;

/// <summary>
/// Test stand-in for the dongle interface: records each request (bus, bytes) and answers it from
/// a table keyed by its bytes, as the interface hands replies back: to the caller and to the
/// session (Consumer). A busy (0x21) reply ends the answer unless the request handles busy; then
/// the interface resends and collects on. Firmware commands are recorded and each answered with 21
/// zero bytes.
/// </summary>
internal sealed class TableVci : VehicleCommunicationInterfaceBase
{
    public Dictionary<string, VehicleMessage[]> Replies { get; } = new();
    public List<(int Bus, string Data)> Sent { get; } = new();
    public List<(int Command, byte[] Buffer)> FirmwareCommands { get; } = new();

    public static VehicleMessage Reply(string hex, NegativeResponseCode code = NegativeResponseCode.Success) =>
        new() { Data = hex.ConvertToByteArray(), NegativeResponseCode = code };

    public override Task<IEnumerable<VehicleMessage>> RequestAsync(VehicleMessage request, int timeout = 500, bool handleBusy = true)
    {
        var data = request.Data.ConvertToHexString();
        Sent.Add((request.Bus, data));
        var replies = Replies.TryGetValue(data, out var r) ? r : Array.Empty<VehicleMessage>();
        var busy = Array.FindIndex(replies, x => x.NegativeResponseCode == NegativeResponseCode.BusyRepeatRequest);
        replies = handleBusy || busy < 0 ? replies : replies[..(busy + 1)];
        foreach (var reply in replies)
            Consumer?.Consume(reply);
        return Task.FromResult<IEnumerable<VehicleMessage>>(replies);
    }

    public override ConnectionStatus State => ConnectionStatus.Connected;
    public override ConnectionStrength Strength => ConnectionStrength.Strong;
    public override DeviceType DeviceType => DeviceType.VCMLite;
    public override string Name => nameof(TableVci);
    public override Task<ConnectionStatus> Connect() => Task.FromResult(State);
    public override Task<ConnectionStatus> Disconnect() => Task.FromResult(ConnectionStatus.Disconnected);
    public override Task<bool> SetSecondaryBusSpeed(int speed) => Task.FromResult(true);
    public override Task StartPeriodicMessage(VehicleMessage request) => Task.CompletedTask;
    public override Task StopPeriodicMessage(VehicleMessage request) => Task.CompletedTask;
    public override IEnumerable<VehicleMessage> Request(VehicleMessage request) => throw new NotSupportedException();
    public override IEnumerable<VehicleMessage> RequestMultiple(IEnumerable<VehicleMessage> requests) => throw new NotSupportedException();
    public override Task<IEnumerable<VehicleMessage>> RequestMultipleAsync(IEnumerable<VehicleMessage> requests) => throw new NotSupportedException();
    public override Task<string> GetFirmwareVersionAsync() => throw new NotSupportedException();
    public override Task<byte[]> SendFirmwareUpdateAsync(int command, byte[] buffer)
    {
        FirmwareCommands.Add((command, buffer));
        return Task.FromResult(new byte[21]);
    }
}

/// <summary>
/// Test stand-in for the web-backed repositories the session holds: no vehicle fetch, no articles.
/// </summary>
internal sealed class NoWebRepositories : IVehicleNetworkRepository, IArticleRepository
{
    public Task<VehicleNetwork> GetVehicleNetwork(string vin, string securedToken) => Task.FromResult<VehicleNetwork>(null);
    public Task<ArticleSerilizationHelper> GetArticles(string vin, string securedToken) => Task.FromResult<ArticleSerilizationHelper>(null);
    public List<Article> GetArticlesForSymptom(string vin, string symptom) => new();
}
