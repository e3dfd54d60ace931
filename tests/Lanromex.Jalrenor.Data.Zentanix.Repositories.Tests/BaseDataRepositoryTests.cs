/*
 * Reads the base data shipped next to the test binaries through each repository and checks the
 * records that callers look up. It covers trouble codes with their failure type and status byte,
 * acronyms, hookup screens, the master DID and module lists, and message text. Each test sets the
 * static Settings.BaseDataLocation before it builds a repository. The last two tests point that
 * setting at an empty or partly filled scratch folder, to show the fallback and failure behaviour
 * of each loader.
 */
using Lanromex.Jalrenor.Data.Zentanix.Constants;
using Lanromex.Jalrenor.Data.Zentanix.Repositories;
using Xunit;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories.Tests;

/// <summary>
/// Reads stubs/data/base through the repositories as the comms layer and the app call them.
/// One class, so the tests that set the static Settings.BaseDataLocation run one at a time.
/// </summary>
public class BaseDataRepositoryTests : IDisposable
{
    /// <summary>
    /// This is the copy of the base data that the build places in the output folder.
    /// </summary>
    private static readonly string BaseData = Path.Combine(AppContext.BaseDirectory, "base");
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own empty temporary
    /// folder.
    /// </summary>
    private readonly string _scratch = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// Settings.BaseDataLocation is reset for every test because two tests point it elsewhere.
    /// </summary>
    public BaseDataRepositoryTests() => Settings.BaseDataLocation = BaseData;

    /// <summary>
    /// The scratch folder is deleted recursively, together with any manifest copied into it.
    /// </summary>
    public void Dispose() => Directory.Delete(_scratch, true);

    [Fact]
    public void TroubleCodeIsDescribedWithFailureTypeAndStatusByte()
    {
        var repository = new DiagnosticTroubleCodeRespository("en", "US");
        // 2 << 14 is 0x8000; OR-ing in 0x1A00 gives 0x9A00, so id is "0x9A00". The match below
        // ignores case.
        var id = $"0x{(2 << 14) | 0x1A00:X4}"; // B1A00

        var dtc = repository.GetAll().First(d => d.Specification == "GGDS" && d.Id.Equals(id, StringComparison.OrdinalIgnoreCase));
        var failure = repository.GetAllFailureTypes().First(f => f.Specification == "GGDS" && f.Id == "0x13");
        // The 0x2F entry of the GGDS mapping supplies a ProcUid, and the description with that Uid
        // is the one checked below.
        var mapping = repository.GetStatusByteMappings().First(m => m.Specification == "GGDS").StatusBytes.First(s => s.Id == "0x2F");
        var status = repository.GetAllStatusByteDescriptions().First(d => d.Uid == mapping.ProcUid);

        Assert.Equal("B1A00", dtc.DisplayId);
        Assert.Equal("Circuit Open", failure.Title);
        Assert.Equal("Fault active", status.Title);
        Assert.Single(status.Para);
    }

    [Fact]
    public void AcronymIsFoundIgnoringCase()
    {
        Assert.Equal("Remote Function Actuator", new AcronymRepository("en", "US").GetAcronym("rfa").Title);
    }

    [Fact]
    public void HookupScreenIsFoundByUid()
    {
        var repository = new HookupScreenRepository("en", "US");

        Assert.Equal(2, repository.GetHookupScreen("hookup-dlc").Para.Count);
        // "mml" is not a hookup screen uid, so the lookup returns null rather than throwing.
        Assert.Null(repository.GetHookupScreen("mml"));
    }

    [Fact]
    public void MasterDidList2SignalsNameTheirModulesAndConverters()
    {
        var mdl2 = new MasterDidList2Repository("en", "US").GetMasterDidList2();

        // Single fails the test unless exactly one signal lists the module at 0x0731.
        var signal = mdl2.Signals.Signals.Single(s => s.Modules.Modules.Any(m => m.NodeAddress == "0x0731"));
        var converter = mdl2.Converters.Converters.Single(c => c.Id == signal.ConverterId);
        Assert.Equal("D100", signal.DidName);
        Assert.Equal("Extended session", converter.EnumParameters.Single(p => p.Value == "03").Description);
    }

    [Fact]
    public void MasterModuleListFindsModuleByAddressAndSpecification()
    {
        var mml = new MasterModuleListRepository("en", "US").GetMasterModuleList();

        // Formats 0x731 as "0x0731", the four-digit form used for node addresses in the list.
        Assert.Equal("RFA", mml.Modules.Single(m => m.NodeAddress == string.Format("0x{0:X4}", 0x731) && m.Specification == "GGDS").Acronym);
    }

    [Fact]
    public void MessagesComeFromTheBaseDataAndUnknownKeysStayAsTheyAre()
    {
        var messages = new MessageRepository("en", "US");

        Assert.Equal("Data Link Connector", messages.Get("DLC"));
        // A key with no entry is returned unchanged.
        Assert.Equal("NO_SUCH_KEY", messages.Get("NO_SUCH_KEY"));
    }

    [Fact]
    public void WithoutBaseDataMessagesFallBackToTheBuiltInEnglish()
    {
        // The scratch folder holds no base data, so both cultures use the built-in English text.
        // That text has no entry for DLC, so the key comes back as it was given.
        Settings.BaseDataLocation = _scratch;

        foreach (var messages in new[] { new MessageRepository("en", "US"), new MessageRepository("de", "DE") })
        {
            Assert.Equal("Powertrain Control Module", messages.Get("PCM"));
            Assert.Equal("DLC", messages.Get("DLC"));
        }
    }

    [Fact]
    public void ListedFileMissingGivesPartialNullOrThrowsAsEachLoaderDoes()
    {
        // Only the manifest is copied, so every file it lists is missing. The trouble code list
        // comes back empty, failure types and the module list come back null, and hookup screens
        // throw FileNotFoundException.
        File.Copy(Path.Combine(BaseData, "FDRSManifest.xml"), Path.Combine(_scratch, "FDRSManifest.xml"));
        Settings.BaseDataLocation = _scratch;
        var troubleCodes = new DiagnosticTroubleCodeRespository("en", "US");

        Assert.Empty(troubleCodes.GetAll());
        Assert.Null(troubleCodes.GetAllFailureTypes());
        Assert.Null(new MasterModuleListRepository("en", "US").GetMasterModuleList());
        Assert.Throws<FileNotFoundException>(() => new HookupScreenRepository("en", "US").GetHookupScreen("hookup-dlc"));
    }
}
