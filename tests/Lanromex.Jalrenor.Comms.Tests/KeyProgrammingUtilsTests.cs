/*
 * Builds a KeyProgrammingUtils on its own session, with a PCM at 0x7E0 and a BCM at 0x726 on one
 * shared network and logical bus. TableVci answers only the requests whose hex is a key in its
 * Replies table. Each key starts with the two address bytes of the target module, followed by the
 * request bytes. The first test fills the table and checks how each method reads its answer. The
 * second leaves most requests unanswered or refused and checks the fallback value each method
 * returns.
 */
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.Enumerations;
using Lanromex.Jalrenor.Comms.Utilities;
using Xunit;
using static Lanromex.Jalrenor.Comms.Tests.TableVci;
using NRC = Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode;

namespace Lanromex.Jalrenor.Comms.Tests;

/// <summary>
/// Key programming's requests through the PCM and the BCM (the key module), on a session of its
/// own (not the static instance) talking to a dongle that answers from a table.
/// </summary>
public class KeyProgrammingUtilsTests
{
    /// <summary>
    /// Each test gets a new instance, so the reply table and the record of sent requests start
    /// empty.
    /// </summary>
    private readonly TableVci _vci = new();
    private readonly KeyProgrammingUtils _utils;

    public KeyProgrammingUtilsTests()
    {
        // The module list is empty, so requests reach the dongle only through the two modules
        // built here.
        var network = new VirtualNetwork { CommunicationInterface = _vci, Modules = new() };
        var hsCan = new Network { Pins = new[] { 6, 14 } };
        _utils = new KeyProgrammingUtils(new Module { Address = 0x7E0, Network = network, LogicalNetwork = hsCan },
            new Module { Address = 0x726, Network = network, LogicalNetwork = hsCan }, null, null);
        // ToolsModule is static, so it is set again for every test instance to point at this
        // session's BCM.
        KeyProgrammingUtils.ToolsModule = _utils.Bcm;
    }

    [Fact]
    public async Task RequestsGoToTheirModulesAndTheAnswersAreRead()
    {
        // Given these replies, the assertions below expect DE01 answering 02 to mean the ignition
        // is on, DE02 answering 01 to read as Timed security, and DE04 answering 03 to read as
        // three keys.
        _vci.Replies["072622DE01"] = new[] { Reply("072E22DE0102") };
        _vci.Replies["072622DE02"] = new[] { Reply("072E22DE0201") };
        _vci.Replies["072622DE04"] = new[] { Reply("072E22DE0403") };
        // The security code is the reply bytes after the echoed 2701, here 5A3C96. The key
        // "4102D8" is sent appended to 2702.
        _vci.Replies["07E02701"] = new[] { Reply("07E827015A3C96") };
        _vci.Replies["07E027024102D8"] = new[] { Reply("07E82702") };
        // The remaining three replies answer the requests that EraseKeys, WriteDeliveryMode and
        // ProgramKey send; each method expects the echo shown.
        _vci.Replies["07263101DE10"] = new[] { Reply("072E3101DE10") };
        _vci.Replies["07263101DE11"] = new[] { Reply("072E3101DE11") };
        _vci.Replies["07262EDE000100"] = new[] { Reply("072E2EDE00") };

        Assert.True(await _utils.CheckIgnitionStatus());
        Assert.Equal(SecurityType.Timed, await _utils.RequestSecurityType());
        Assert.Equal(3, await _utils.RequestNumberOfKeysProgrammed(_utils.Bcm));
        Assert.Equal("5A3C96", await _utils.RequestTimedSecurityCode(_utils.Pcm));
        Assert.True(await _utils.SendTimedSecurityKey(_utils.Pcm, "4102D8"));
        Assert.True(await _utils.EraseKeys());
        Assert.True(await _utils.WriteDeliveryMode());
        Assert.True(await _utils.ProgramKey());
    }

    [Fact]
    public async Task NoAnswerFromTheBcmOrARefusedCodeReadsAsUnknownOrFailed()
    {
        // Only the outcode and incode requests get answers, and the incode answer carries
        // InvalidKey.
        _vci.Replies["07262703"] = new[] { Reply("072E2703ABCD") };
        _vci.Replies["07262704FFFF"] = new[] { Reply("072E27", NRC.InvalidKey) };

        // With no reply the methods fall back: false, Coded, 255 for counts and null for the code.
        Assert.False(await _utils.CheckIgnitionStatus());
        Assert.Equal(SecurityType.Coded, await _utils.RequestSecurityType());
        Assert.Equal(255, await _utils.RequestMinimumNumberOfKeysRequired(_utils.Bcm));
        Assert.Equal(255, await _utils.RequestNumberOfKeysProgrammed(_utils.Rfa));
        Assert.Null(await _utils.RequestTimedSecurityCode(_utils.Bcm));
        // ABCD is the reply bytes after the echoed 2703.
        Assert.Equal("ABCD", await _utils.RequestOutcode(_utils.Bcm));
        // The refusal code makes the method return false even though a reply arrived.
        Assert.False(await _utils.SendIncode(_utils.Bcm, "FFFF"));
        Assert.False(await _utils.EraseKeys());
        Assert.False(await _utils.WriteDeliveryMode());
    }
}
