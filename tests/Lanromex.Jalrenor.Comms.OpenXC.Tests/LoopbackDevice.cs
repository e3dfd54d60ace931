using Lanromex.Jalrenor.Comms.OpenXC.Contracts;
using Lanromex.Jalrenor.Comms.OpenXC.Converters;
using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;

namespace Lanromex.Jalrenor.Comms.OpenXC.Tests;

/// <summary>
/// A device whose writes are recorded and answered by the test: each answer is framed as the
/// dongle frames it and fed to the device's own ByteResponseBuilder.
/// </summary>
internal class LoopbackDevice : DeviceBase
{
    public List<byte[]> Written { get; } = new();

    public Func<byte[], IEnumerable<byte[]>> Answer { get; set; } = _ => Array.Empty<byte[]>();

    public LoopbackDevice() : base("OPENXC-TEST") { }

    public override bool IsOpen => true;

    public override Task<ConnectionState> ConnectAsync() => Task.FromResult(ConnectionState.Connected);

    public override Task<ConnectionState> DisconnectAsync() => Task.FromResult(ConnectionState.Disconnected);

    public override Task<bool> Write<T>(T command)
    {
        byte[] bytes = CommandConverter.Serialize(command);
        Written.Add(bytes);
        foreach (byte[] payload in Answer(bytes))
        {
            ResponseBuilder.AddResponse(Frame(payload));
        }
        return Task.FromResult(true);
    }

    public static byte[] Frame(params byte[] payload)
    {
        int length = payload.Length + 2;
        return new[] { (byte)(length >> 8), (byte)length }.Concat(payload).ToArray();
    }
}
