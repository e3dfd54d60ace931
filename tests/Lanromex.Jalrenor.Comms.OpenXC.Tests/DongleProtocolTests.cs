/*
 * Tests the dongle protocol layer through LoopbackDevice, which records each serialized command
 * and feeds framed answers back through the device's ResponseBuilder. Each test either sets Answer
 * to choose the dongle's replies or calls AddResponse directly to act as a notification. It then
 * checks the bytes written and the messages queued on the diagnostic and CAN responders.
 */
using Lanromex.Jalrenor.Comms.OpenXC.Converters;
using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;
using Lanromex.Jalrenor.Comms.OpenXC.Models;
using Xunit;

namespace Lanromex.Jalrenor.Comms.OpenXC.Tests;

public class DongleProtocolTests
{
    [Fact]
    public async Task DiagnosticRequestIsSentAsDongleBytesAndTheReplyIsQueued()
    {
        var device = new LoopbackDevice();
        // The dongle acks the request; the PCM's answer to 22 D1 00 (session 03) then arrives
        // split across two notifications.
        device.Answer = request => new[] { new byte[] { 0x03, 1 } };
        var message = new DiagnosticMessage { Bus = 1, Data = new byte[] { 0x07, 0xE0, 0x22, 0xD1, 0x00 } };

        Assert.True(await device.SendDiagnosticRequest(message));
        // Frame adds a two-byte big-endian length that counts itself, so 10 payload bytes give 00
        // 0C.
        byte[] frame = LoopbackDevice.Frame(0x0C, 1, 1, 0, 0x07, 0xE8, 0x22, 0xD1, 0x00, 0x03);
        device.ResponseBuilder.AddResponse(frame.Take(4).ToArray());
        // The first notification holds only the length and two payload bytes, so nothing may be
        // queued until the rest arrives.
        Assert.Empty(device.DiagnosticMessageResponder.Buffer);
        device.ResponseBuilder.AddResponse(frame.Skip(4).ToArray());

        // The written command ends with the message's five data bytes.
        Assert.Equal(new byte[] { 0x03, 1, 1, 0, 0x07, 0xE0, 0x22, 0xD1, 0x00 }, device.Written.Single());
        Assert.True(device.DiagnosticMessageResponder.Buffer.TryDequeue(out DiagnosticMessage reply));
        Assert.True(reply.Success);
        Assert.Equal(1, reply.Bus);
        // The queued reply's data is the frame's last six payload bytes.
        Assert.Equal(new byte[] { 0x07, 0xE8, 0x22, 0xD1, 0x00, 0x03 }, reply.Data);
    }

    [Fact]
    public void FramesPackedInOneNotificationAreEachDelivered()
    {
        var device = new LoopbackDevice();
        byte[] packed = LoopbackDevice.Frame(0x0C, 0, 1, 0x31, 0x07, 0x2E, 0x19)
            .Concat(LoopbackDevice.Frame(0x0F, 2, 0xAA)).Concat(new byte[] { 0 }).ToArray();

        device.ResponseBuilder.AddResponse(packed);

        Assert.True(device.DiagnosticMessageResponder.Buffer.TryDequeue(out DiagnosticMessage negative));
        Assert.False(negative.Success);
        // A reply that is not a success carries its negative response code, here the 0x31 from the
        // frame.
        Assert.Equal(0x31, negative.NegativeResponseCode);
        Assert.True(device.CanMessageResponder.Buffer.TryDequeue(out CanMessage can));
        Assert.Equal(2, can.Bus);
        Assert.Equal(new byte[] { 0xAA }, can.Data);
    }

    [Fact]
    public async Task CommandRepliesAreParsedPerType()
    {
        var device = new LoopbackDevice();
        device.Answer = request => request[0] switch
        {
            0x01 => new[] { new byte[] { 0x01, 1 }.Concat("1.2.3"u8.ToArray()).ToArray() },
            0x10 => new[] { new byte[] { 0x10, 1, 0x00, 0xF4 } },
            0x0E => new[] { new byte[] { 0x0E, 1, 7 } },
            0x0D => new[] { new byte[] { 0x0D, 0 } },
            _ => Array.Empty<byte[]>()
        };

        // Answers are chosen by each request's first byte; the firmware reply is that byte, then
        // 1, then the ASCII text.
        Assert.Equal("1.2.3", await device.GetFirmwareVersionAsync());
        Assert.Equal(12614, (await device.ReadBatteryVoltage()).Voltage);
        FilterResponse filter = await device.MessageFilter(1, Enumerations.Action.ADD, 0x0700, 0xFF00);
        Assert.Equal(7, filter.FilterID);
        // A reply whose second byte is 0 makes the call return false.
        Assert.False(await device.ConfigureSecondaryBus(BusSpeed.HIGH_SPEED));

        // The filter command is the third write, after firmware and voltage, and its two 16-bit
        // values are written high byte first.
        Assert.Equal(new byte[] { 0x0E, 1, 1, 0x07, 0x00, 0xFF, 0x00 }, device.Written[2]);
        Assert.Equal(new byte[] { 0x0D, 1 }, device.Written[3]);
    }

    [Fact]
    public async Task FileRequestWaitsForItsOwnReply()
    {
        var device = new LoopbackDevice();
        device.Answer = request => new[] { new byte[] { 0x12, 1, 0xAA } };
        // The file request returns the reply without its leading byte.
        Assert.Equal(new byte[] { 1, 0xAA }, await device.FileRequest(FileOperation.Read, 1, null));

        device.Answer = _ => Array.Empty<byte[]>();
        // With no automatic answer, the request stays pending until a reply frame is fed in, and
        // it must return that reply.
        var second = device.FileRequest(FileOperation.Read, 1, null);
        device.ResponseBuilder.AddResponse(LoopbackDevice.Frame(0x12, 1, 0xBB));

        Assert.Equal(new byte[] { 1, 0xBB }, await second);
    }

    [Fact]
    public void FirmwareUpdateFrameCarriesLengthAndChecksum()
    {
        byte[] bytes = CommandConverter.Serialize(new Commands.FirmwareUpdate(0x21, new byte[] { 250, 10 }));

        // The last byte is the sum of all bytes before it modulo 256: 17 + 2 + 33 + 250 + 10 =
        // 312, which wraps to 56.
        Assert.Equal(new byte[] { 0x11, 0, 2, 0x21, 0, 250, 10, unchecked((byte)(0x11 + 2 + 0x21 + 250 + 10)) }, bytes);
    }
}
