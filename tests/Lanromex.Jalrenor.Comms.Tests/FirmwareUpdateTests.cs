/*
 * Drives the firmware update against TableVci, which records every firmware command and answers
 * each with 21 zero bytes. The tests inspect the recorded blocks sent with command 0x21. One test
 * checks how an image that is not a whole number of kilobytes is padded. The other checks that
 * stopping from the progress handler makes the update report failure.
 */
using Lanromex.Jalrenor.Comms.Domain.Extensions;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Xunit;

namespace Lanromex.Jalrenor.Comms.Tests;

/// <summary>
/// The dongle's firmware update through a dongle that answers every firmware command.
/// </summary>
public class FirmwareUpdateTests
{
    private readonly TableVci _vci = new();
    private readonly VirtualUpdatefirmware _update = new();

    public FirmwareUpdateTests() => _update.CommunicationInterface = _vci;

    [Fact]
    public async Task ATrailingPartialKilobyteIsWrittenPaddedWithZeros()
    {
        // A 1500-byte image is one full kilobyte followed by a 476-byte tail.
        var image = Enumerable.Range(0, 1500).Select(i => (byte)i).ToArray();

        Assert.True(await _update.UpdateFirmwareAsync(firmware: image));

        var blocks = _vci.FirmwareCommands.Where(c => c.Command == 0x21).Select(c => c.Buffer).ToList();
        Assert.Equal(new[] { "00100400", "00100000" }, blocks.Select(b => b[..4].ConvertToHexString()));
        // The first block written is the tail: bytes 1024 to 1499 (476 bytes) plus 548 zero bytes,
        // which makes 1024 bytes after the four-byte header.
        Assert.Equal(image[1024..].Concat(new byte[548]), blocks[0][4..]);
    }

    [Fact]
    public async Task AStopWhileProgrammingReportsFailure()
    {
        // The handler stops the update as soon as it is logged that programming has started.
        _update.OnProgressHandler += (result, state, log, error, progress) => { if (log == "status:spProgram") _update.StopProcess(); };

        Assert.False(await _update.UpdateFirmwareAsync(firmware: new byte[2048]));
        // A 2048-byte image would take two blocks, so exactly one 0x21 command shows that the stop
        // came between the blocks.
        Assert.Single(_vci.FirmwareCommands, c => c.Command == 0x21);
    }
}
