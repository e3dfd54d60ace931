using System.Text;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Exceptions;
using Lanromex.Jalrenor.Comms.Domain.Extensions;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.Exceptions;
using Lanromex.Jalrenor.Data.Zentanix.Constants;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Repositories;
using Xunit;
using static Lanromex.Jalrenor.Comms.Tests.TableVci;
using Module = Lanromex.Jalrenor.Data.Zentanix.Models.Module;
using Network = Lanromex.Jalrenor.Data.Zentanix.Models.Network;
using NRC = Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode;

namespace Lanromex.Jalrenor.Comms.Tests;

/// <summary>
/// The rules the vehicle jobs rest on, through a session joined as the app joins it: the modules
/// built from the vehicle network and the base data in stubs/data/base (read by the 003
/// repositories), talking to a dongle that answers from a table. One class, as the session is
/// a static instance.
/// </summary>
public class VehicleSessionTests
{
    private const string Vin = "1SMPL2BX5M0000001";
    private readonly TableVci _vci = new();
    private readonly VirtualNetwork _network;

    public VehicleSessionTests()
    {
        // Static and read by the repositories, so it is set before the session is built.
        Settings.BaseDataLocation = Path.Combine(AppContext.BaseDirectory, "base");
        var hsCan = new Network { Name = "HSCAN", Pins = new[] { 6, 14 } };
        // Modules on this network go out on bus 2 and those on HSCAN on bus 1, as the Sent check
        // below shows.
        var msCan = new Network { Name = "MSCAN", Pins = new[] { 3, 11 } };
        var vehicle = new VehicleNetwork
        {
            Vin = Vin,
            Id = "1",
            ResponseInfo = new ResponseInfo { Success = true },
            Modules = new List<Module>
            {
                new() { Acronym = "PCM", Address = 0x7E0, Specification = "GGDS", LogicalNetwork = hsCan, PhysicalNetwork = hsCan },
                new() { Acronym = "IPC", Address = 0x720, Specification = "GGDS", LogicalNetwork = msCan, PhysicalNetwork = msCan }
            }
        };
        // The same object serves as both web repositories.
        var web = new NoWebRepositories();
        _network = new VirtualNetwork(_vci, web, new DiagnosticTroubleCodeRespository("en", "US"), null,
            new MasterDidList2Repository("en", "US"), new MasterModuleListRepository("en", "US"), web,
            null, null, null, null, null, vehicle);
    }

    [Fact]
    public async Task RequestsAreBuiltToTheBytesTheDongleTakes()
    {
        var ipc = _network.Module("IPC");

        await _network.Module("PCM").PingAsync();
        await ipc.WriteToDataIdentifierAsync(ipc.Did("DD01"), new byte[] { 0x00, 0xBC, 0x7A });
        await _network.ClearObdDtcs();

        // Sent holds bus and request hex: the PCM ping reads 22 D100, the write carries its
        // payload after 2E DD01, and the OBD clear is the functional 07DF 04 on bus 1.
        Assert.Equal(new[] { (1, "07E022D100"), (2, "07202EDD0100BC7A"), (1, "07DF04") }, _vci.Sent);
        Assert.Equal("000022D100", VehicleMessage.Ping.Data.ConvertToHexString());
        // A DID below 0x100 is still sent as two bytes: 0x42 becomes 00 42.
        var lowDid = VehicleMessage.Build(ipc, 0x22, 0x42, new byte[] { 0x01 });
        Assert.Equal(("072022004201", 0x42, "01"), (lowDid.Data.ConvertToHexString(), lowDid.Pid, lowDid.PayloadAsString));
        Assert.Equal(2, VehicleMessage.PrimaryFunctionalVinRequest.Pid);
    }

    [Fact]
    public async Task DataIdentifierDecodesItsReplyOrGivesTheNegativeCode()
    {
        var ipc = _network.Module("IPC");
        var odometer = ipc.Did("DD01");
        var session = ipc.Did(0xD100);
        _vci.Replies["072022DD01"] = new[] { Reply("072822DD0100BC7A") };
        _vci.Replies["072022D100"] = new[] { Reply("072822", NRC.RequestOutOfRange) };
        // The raw code 0x8D comes back under its enum name.
        _vci.Replies["07E022D100"] = new[] { Reply("07E822", (NRC)0x8D) };

        await odometer.ReadAsync();

        Assert.True(odometer.IsSupported);
        // The payload 00 BC 7A read big-endian is 48250.
        Assert.Equal(48250, odometer.SubFields[0].CurrentDoubleValue);
        Assert.Equal("km", odometer.SubFields[0].Units);
        // No value yet, because the DID has not been read.
        Assert.Null(session.SubFields[0].CurrentValue);
        Assert.Equal(nameof(NRC.RequestOutOfRange), await session.ReadAsync());
        Assert.Equal(nameof(NRC.TransmissionRangeNotInGear), await _network.Module("PCM").Did(0xD100).ReadAsync());
    }

    [Theory]
    [InlineData(DidType.bitmapped, "[ AB,CD ]")]
    [InlineData(DidType.single_value, "[ 12,34,AB,CD,F5 ]")]
    public async Task FieldsDecodeAtTheirWidthAndType(DidType didType, string bytes)
    {
        var did = new DataIdentifier { Id = 0xDD10, DidType = didType };
        // Bits count from the payload's end, so bit 0 is the low bit of F5. With 12 34 AB CD F5:
        // bits 8–23 are AB CD, the BCD bits 24–39 give 1234, signed bits 4–7 are F (-1), and
        // unsigned bits 0–3 are 5.
        foreach (var (type, lsb, msb) in new[] { (DataType.bytes, 8, 23), (DataType.signed, 4, 7), (DataType.bcd, 24, 39), (DataType.unsigned, 0, 3) })
            did.SubFields.Add(new Subfield { DataIdentifier = did, DataType = type, LeastSigBit = lsb, MostSigBit = msb, Numerator = 1, Denominator = 1 });
        // 5 has no entry in the map, so the field reads "Unknown".
        did.SubFields[3].Maps = new() { new() { X = 0, Y = 0 }, new() { X = 2, Y = 20 } };
        _network.Module("IPC").AddDataIdentifier(did);
        _vci.Replies["072022DD10"] = new[] { Reply("072822DD101234ABCDF5") };

        await did.ReadAsync();

        var fields = did.SubFields;
        // A single_value DID shows every payload byte in its bytes field, while a bitmapped one
        // shows only the field's own bits.
        Assert.Equal((bytes, -1.0, 1234.0, "Unknown"), (fields[0].CurrentStringValue, fields[1].CurrentDoubleValue, fields[2].CurrentDoubleValue, fields[3].CurrentStringValue));
    }

    [Fact]
    public async Task TroubleCodesAreParsedWithTheirStatusAndDescriptions()
    {
        var pcm = _network.Module("PCM");
        _vci.Replies["07E022D100"] = new[] { Reply("07E822D10001") };
        _vci.Replies["07E019028F"] = new[] { Reply("07E81902FF042000AF") };

        await pcm.PingAsync();
        var dtc = (await pcm.RequestContinuousMemoryTroubleCodesAsync()).Single();

        Assert.Equal(Specification.GGDS, pcm.Specification);
        // The code bytes 04 20 00 and the status AF make up the name.
        Assert.Equal("P0420:00:AF", dtc.Name);
        Assert.Equal("Catalyst System Efficiency Below Threshold (Bank 1)", dtc.Title);
        Assert.Equal("No Sub Type Information", dtc.FailureTypeDescription);
        Assert.StartsWith("Fault active", dtc.StatusByteDescription);
    }

    [Fact]
    public async Task NegativeTroubleCodeReplyThrowsWithItsCode()
    {
        _vci.Replies["07E019028F"] = new[] { Reply("07E819", NRC.ConditionsNotCorrect) };
        _vci.Replies["07E014FFFFFF"] = new[] { Reply("07E814", NRC.ConditionsNotCorrect) };

        var error = await Assert.ThrowsAsync<NegativeResponseException>(() => _network.Module("PCM").RequestContinuousMemoryTroubleCodesAsync());
        // Clearing throws InvalidOperationException whose message names the code, while reading
        // throws NegativeResponseException.
        var clear = await Assert.ThrowsAsync<InvalidOperationException>(() => _network.Module("PCM").ClearContinuousMemoryTroubleCodesAsync());

        Assert.Equal(NRC.ConditionsNotCorrect, error.NegativeResponseCode);
        Assert.Contains(nameof(NRC.ConditionsNotCorrect), clear.Message);
    }

    [Theory]
    [InlineData(NRC.Success)]
    [InlineData(NRC.RequestCorrectlyReceivedResponsePending)]
    [InlineData(NRC.BusyRepeatRequest)]
    public async Task ObdReplyWithTwoCodesGivesBothAfterAnyPendingOrBusyReply(NRC first)
    {
        var answer = Reply("07E8030204200301");
        // Both replies are handed back for the one request, the pending or busy reply first.
        _vci.Replies["07DF03"] = first == NRC.Success ? new[] { answer } : new[] { Reply("07E803", first), answer };

        await _network.ReadObdDtcs();

        Assert.Equal(new[] { "P0420", "P0301" }, _network.ObdTroubleCodes.Select(c => c.DisplayId));
    }

    [Fact]
    public async Task VinIsReadFromTheFunctionalMode09Reply()
    {
        // With no entry for the VIN request, discovery without a VIN fails.
        await Assert.ThrowsAsync<UnableToReadVinException>(() => _network.DiscoverNetwork(null));
        _vci.Replies["07DF0902"] = new[] { Reply("07E8090201" + Convert.ToHexString(Encoding.ASCII.GetBytes(Vin))) };

        Assert.Equal(Vin, await _network.ReadVin());
    }
}
