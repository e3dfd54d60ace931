/*
 * Checks the Self Test tool through the running app. OpenSelfTestAsync signs in, connects the
 * dongle, loads the vehicle and opens Self Test from its toolbox button, and it returns the page
 * once the module buttons exist. Tests then press module or menu buttons, wait for the result
 * pages, read them through the visual tree with ModuleButtons, Cards and Texts, and compare what
 * they find with the simulated vehicle's codes. ServerAsync reads back from the test server the
 * events and error reports the app sent. Tests that change shared settings or vehicle data restore
 * them before they end.
 */
using System.Net.Http.Headers;
using System.Text.Json.Nodes;
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.Apps.Abstractions;
using Lanromex.DiagNow.Maui.Apps.SelfTest;
using Lanromex.DiagNow.Maui.Apps.SelfTest.ViewModels;
using Lanromex.DiagNow.Maui.Controls;
using Lanromex.DiagNow.Maui.Data.Enumerations;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Extensions;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.Pages;
using Lanromex.DiagNow.Maui.TemplatesViewModels;
using Lanromex.DiagNow.Maui.ViewModels;
using Lanromex.DiagNow.Maui.Views;
using Xunit;
using static Lanromex.DiagNow.Maui.Tests.AppFixture;

namespace Lanromex.DiagNow.Maui.Tests;

/// <summary>
/// Self Test from the toolbox on the simulated vehicle 1 (PCM P0420 and P0301, BCM B1A00, ABS
/// C0035, IPC no codes, RFA not answering), and the error-log feedback of a failing tool.
/// </summary>
public class SelfTestTests
{
    [Fact]
    public async Task SelfTestShowsTheModulesACodesDescriptionsAndArticlesReadsAllCodesAndSendsItsEvents()
    {
        await SignInAsync();
        // The events already stored for this user are counted, so only the events this test causes
        // are compared.
        var before = (await ServerAsync("/events")).Count;
        var page = await OpenSelfTestAsync();
        // The buttons come out in visual-tree order, which puts ABS first.
        Assert.Equal(new[] { "ABS", "BCM", "PCM", "IPC", "RFA" }, await Ui(() => ModuleButtons(page).Select(b => b.Text).ToArray()));

        await Ui(() => { ModuleButtons(page).Single(b => b.Text == "PCM").Command.Execute("PCM"); return 0; });
        await Until(() => Shell.Current.CurrentPage is OnDemandResultsPage results && Cards(results).Any());
        var p0420 = await Ui(() => Cards(Shell.Current.CurrentPage).First(c => c.DtcDisplayName == "P0420"));
        Assert.Equal("Catalyst System Efficiency Below Threshold (Bank 1)", p0420.CodeDescription);
        Assert.Equal(new[] { "TSB-21-2101", "TSB-22-2188" }, p0420.Articles.Select(a => a.Id));
        await Ui(() => Shell.Current.Navigation.PopAsync()).Unwrap();

        await Ui(() => { Press(page, "Read All Continuous Memory DTCs"); return 0; });
        await Until(() => Shell.Current.CurrentPage is ContinuousMemoryResultsPage results && Texts(results).Contains("B1A00  Body Control Module Internal Fault"));
        Assert.Contains("C0035", string.Join("|", await Ui(() => Texts(Shell.Current.CurrentPage))));
        await Ui(() => Shell.Current.Navigation.PopAsync()).Unwrap();

        await Ui(() => { Press(page, "Exit"); return 0; });
        await Until(() => Shell.Current.CurrentPage is ToolboxPage);
        List<JsonNode> events = null;
        // Polls up to 50 times, 100 ms apart (about five seconds), until exactly two new events
        // are stored; if that count is never reached, the assertion below shows what was stored
        // last.
        for (var i = 0; i < 50 && events?.Count != before + 2; i++, await Task.Delay(100))
            events = await ServerAsync("/events");
        // Each new event reads as tactic, state and application id: one on entering the tool and
        // one on leaving it from the continuous memory results.
        Assert.Equal(new[] { "PHASE_START ObdMain SELFTEST", "PHASE_EXIT CONTINUOUS_CMCLE_RES_SCRN SELFTEST" },
            events.Skip(before).Select(e => $"{e["tactic"]} {e["state"]} {e["appId"]}"));
    }

    [Fact]
    public async Task AModuleShowsTheColourOfItsState()
    {
        var page = await OpenSelfTestAsync();
        // The fixture's theme is dark.
        Color Resource(string key) => Application.Current.GetResource<Color>(key + "_Dark");

        await Ui(() =>
        {
            // PCM has stored codes, IPC answers with none and RFA does not answer, so each gets a
            // different themed colour.
            Assert.Equal(Resource("WarningText"), ModuleButtons(page).Single(b => b.Text == "PCM").BackgroundColor);
            Assert.Equal(Resource("Success"), ModuleButtons(page).Single(b => b.Text == "IPC").BackgroundColor);
            Assert.Equal(Resource("Divider"), ModuleButtons(page).Single(b => b.Text == "RFA").BackgroundColor);
            return 0;
        });
    }

    [Fact]
    public async Task TheOdometerShowsInTheUsersDistanceUnit()
    {
        await OpenSelfTestAsync();
        string Odometer(UnitDistance unit)
        {
            // The distance unit is app-wide state, so it is set before a new view model and view
            // are built for each unit.
            App.UserSettings.Distance = unit;
            var viewModel = new ModuleStatusViewModel(VirtualNetworkLocator.Instance.VehicleInformation);
            new ModuleStatus(viewModel, true);
            return viewModel.Odometer;
        }

        // The instrument cluster reports 48,250 km.
        Assert.Equal((48250 / 1.609344).ToString("N") + " mi", await Ui(() => Odometer(UnitDistance.Miles)));
        Assert.Equal(48250.0.ToString("N") + " km", await Ui(() => Odometer(UnitDistance.Kilometres)));
        // Sets the shared distance unit back to Miles after the test switched it to kilometres.
        await Ui(() => App.UserSettings.Distance = UnitDistance.Miles);
    }

    [Fact]
    public async Task EachNetworkWithModulesTakesTheNextRowWhenAnEarlierNetworkHasNone()
    {
        await OpenSelfTestAsync();
        var networks = VirtualNetworkLocator.Instance.VehicleInformation.PhysicalNetworks;
        // An extra network with no modules is added to the shared vehicle information.
        networks.Add(new Jalrenor.Data.Zentanix.Models.Network { Name = "ACAN" });
        try
        {
            var rows = await Ui(() => ModuleButtons(new ModuleStatus(new ModuleStatusViewModel(VirtualNetworkLocator.Instance.VehicleInformation), false))
                .Select(b => Grid.GetRow(b.Parent.Parent)).Distinct().ToArray());
            // Module buttons fill only rows 0 and 1, so the network without modules takes no row.
            Assert.Equal(new[] { 0, 1 }, rows);
        }
        finally
        {
            // The added network is the last entry, so removing the last entry restores the shared
            // list even when the assertion failed.
            networks.RemoveAt(networks.Count - 1);
        }
    }

    [Fact]
    public async Task AModuleWithNoCodesShowsOnePassingCardAndOneNoneRow()
    {
        var page = await OpenSelfTestAsync();
        await Ui(() => { ModuleButtons(page).Single(b => b.Text == "IPC").Command.Execute("IPC"); return 0; });
        await Until(() => Shell.Current.CurrentPage is OnDemandResultsPage results && Cards(results).Any());

        var card = Assert.Single(await Ui(() => Cards(Shell.Current.CurrentPage).ToList()));
        Assert.True(card.Pass);
        Assert.Equal("None", card.Title);
        // The module's trouble-code list also holds a single None row with no description.
        var row = Assert.Single(new TroubleCodesViewModel(VirtualNetworkLocator.Instance.Module("IPC")).TroubleCodes);
        Assert.Equal(("None", null), (row.Code, row.Description));
    }

    [Fact]
    public async Task AFailingToolStopsAtTheToolboxAndSendsTheErrorLogWithTheTraceUnderItsId()
    {
        await OpenSelfTestAsync();
        // FailingFlow's progress work throws, and that must end the flow with an error prompt and
        // a return to the toolbox.
        await Ui(() => { new FailingFlow().Run(); return 0; });
        await Until(() => Asked.Any(q => q.Contains("Error: Trace check")) && Shell.Current.CurrentPage is ToolboxPage);

        JsonNode report = null;
        for (var i = 0; i < 50 && report == null; i++, await Task.Delay(100))
            report = (await ServerAsync("/feedback/errorlog")).LastOrDefault(r => ((string)r["text"]).Contains("Error Message: Trace check"));
        Assert.True(Guid.TryParse((string)report["errorId"], out _));
        // The trace file is in the local application data folder, and its first line must appear
        // in the report's text.
        var trace = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AppCanTrace.txt");
        Assert.Contains(File.ReadLines(trace).First(), (string)report["text"]);
    }

    private sealed class FailingFlow() : BaseFlow(new ToolInformation("TEST", "T", null))
    {
        public override void Run()
        {
            base.Run();
            AddList(new List<FlowObject> { new FlowProgress("T", ProgressType.Automatic, 0, ct => throw new InvalidOperationException("Trace check")), new FlowInstructions("T", "after", "OK") });
        }
    }

    /// <summary>
    /// Self Test launched from the toolbox's button, once it has shown the modules.
    /// </summary>
    private static async Task<SelfTestMainPage> OpenSelfTestAsync()
    {
        await SignInAsync();
        await ConnectDongleAsync();
        await LoadVehicleAsync();
        await Ui(() => Shell.Current.GoToAsync("//Toolbox")).Unwrap();
        // Waits until the toolbox has rendered its buttons, because the Self Test button is looked
        // up in the visual tree.
        await Until(() => Shell.Current.CurrentPage is ToolboxPage toolbox && toolbox.GetVisualTreeDescendants().OfType<ToolboxButton>().Any());
        await Ui(() => { Shell.Current.CurrentPage.GetVisualTreeDescendants().OfType<ToolboxButton>().Single(b => b.Tool.ApplicationId == SelfTestMainPage.APP_ID).SendClicked(); return 0; });
        await Until(() => Shell.Current.CurrentPage is SelfTestMainPage selfTest && ModuleButtons(selfTest).Any());
        return await Ui(() => (SelfTestMainPage)Shell.Current.CurrentPage);
    }

    /// <summary>
    /// Picks buttons with a string CommandParameter; in the first test these are exactly the five
    /// module buttons, carrying their acronyms.
    /// </summary>
    private static List<Button> ModuleButtons(Element page) => page.GetVisualTreeDescendants().OfType<Button>().Where(b => b.CommandParameter is string).ToList();

    private static IEnumerable<DiagnosticTroubleCodeCardViewModel> Cards(Page page) =>
        page.GetVisualTreeDescendants().OfType<DiagnosticTroubleCodeCard>().Select(c => (DiagnosticTroubleCodeCardViewModel)c.BindingContext);

    private static List<string> Texts(Page page) => page.GetVisualTreeDescendants().OfType<Label>().Select(l => l.Text).ToList();

    private static void Press(Page page, string text) => page.GetVisualTreeDescendants().OfType<Button>().Single(b => b.Text == text).SendClicked();

    /// <summary>
    /// What the stand-in server kept of the signed-in user's events or error reports.
    /// </summary>
    private static async Task<List<JsonNode>> ServerAsync(string path)
    {
        using var client = new HttpClient();
        // The signed-in user's token authorizes the request, so App.User must be set before this
        // is called.
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", App.User.SecuredToken);
        // The base address comes from the zentanix_url preference, and the response must be a JSON
        // array.
        return JsonNode.Parse(await client.GetStringAsync(Preferences.Get("zentanix_url", null) + path)).AsArray().ToList();
    }
}
