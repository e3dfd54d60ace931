using Lanromex.Jalrenor.BluetoothLE.Abstractions;
using Lanromex.Jalrenor.BluetoothLE.Enumerations;

namespace Lanromex.Jalrenor.Comms.OpenXC.Tests;

/// <summary>
/// The simulated dongle as a Bluetooth stack that keeps its GATT objects hands it out: the same
/// service and characteristics on every connection, over the dongle's own. Each write is recorded
/// as hex; with DropAcks the dongle's acks of diagnostic requests ([03, 01]) are not passed on;
/// with Connecting it reads as still connecting.
/// </summary>
internal sealed class KeptGattDevice(DeviceBase inner) : DeviceBase
{
    private readonly Dictionary<string, Characteristic> _kept = new();
    private ServiceBase _service;

    public List<string> Written { get; } = new();

    public bool DropAcks { get; set; }

    public override string Name => inner.Name;

    public bool Connecting { get; set; }

    public override DeviceState State => Connecting ? DeviceState.Connecting : inner.State;

    public override Task<bool> ConnectAsync() => inner.ConnectAsync();

    public override Task DisconnectAsync() => inner.DisconnectAsync();

    public override async Task<ServiceBase> GetServiceAsync(string uuid)
    {
        _service = await inner.GetServiceAsync(uuid);
        return new Service(this);
    }

    private sealed class Service(KeptGattDevice device) : ServiceBase
    {
        public override async Task<CharacteristicBase> GetCharacteristicAsync(string uuid)
        {
            if (!device._kept.TryGetValue(uuid, out var kept))
                device._kept[uuid] = kept = new Characteristic(device);
            kept.Over(await device._service.GetCharacteristicAsync(uuid));
            return kept;
        }
    }

    private sealed class Characteristic(KeptGattDevice device) : CharacteristicBase
    {
        private CharacteristicBase _current;

        public void Over(CharacteristicBase current)
        {
            _current = current;
            current.ValueChanged += (_, _) =>
            {
                if (!(device.DropAcks && current.Value is [0, 4, 3, 1]))
                    OnValueChanged(current.Value);
            };
        }

        public override Task StartMonitoringAsync() => _current.StartMonitoringAsync();

        public override Task<bool> WriteAsync(byte[] data)
        {
            device.Written.Add(Convert.ToHexString(data));
            return _current.WriteAsync(data);
        }
    }
}
