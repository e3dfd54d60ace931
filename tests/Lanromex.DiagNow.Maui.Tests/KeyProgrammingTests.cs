/*
 * Runs the key programming tool (PATS) end to end against the simulated vehicle. StartAsync signs
 * in, connects the dongle, loads the vehicle, launches the tool and confirms its opening
 * instruction, which leaves the tool's selection menu on screen. Each test then picks a menu item
 * with Select, walks the shown steps with Steps, and checks the result on the vehicle itself,
 * reading the key count with Keys or the module session through Bcm. Aftermarket runs add the
 * NASTF login and sign the user out in a finally block, because App.User is shared with every
 * later test.
 */
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.Pages;
using Lanromex.DiagNow.Maui.Templates;
using Lanromex.DiagNow.Maui.TemplatesViewModels;
using Lanromex.DiagNow.Maui.ViewModels;
using Lanromex.DiagNow.Maui.Views;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Utilities;
using Xunit;
using static Lanromex.DiagNow.Maui.Tests.AppFixture;

namespace Lanromex.DiagNow.Maui.Tests;

/// <summary>
/// Key programming from the toolbox on the simulated vehicle 1 (BCM: timed access, minimum 2
/// keys), as a dealer and as an aftermarket user through the NASTF login.
/// </summary>
public class KeyProgrammingTests
{
    [Fact]
    public async Task CountShowsTheKeysAndExitReturnsTheModulesToTheDefaultSession()
    {
        await StartAsync();
        await Select("Count Keys");
        // The expected count is read straight from the BCM before Steps starts, because arguments
        // are evaluated first, and the tool must show that same number.
        await Steps("Counting the keys", "Number of keys programmed: " + await Keys());
        await Until(() => Shell.Current.CurrentPage.BindingContext is SelectionViewModel);

        await Select("Exit");
        // Leaving the tool must put the BCM back in the default diagnostic session, checked on the
        // simulated module and not on screen.
        await Until(() => Shell.Current.CurrentPage is ToolboxPage && Bcm().Session == Session.DefaultSession);
    }

    [Fact]
    public async Task EraseErasesAllKeysAndProgramsTheMinimum()
    {
        await StartAsync();
        await Select("Erase Keys");
        await Steps("All keys will be erased", "All keys were erased. Now program 2 Keys", "first key", "second key", "erased and programmed successfully", "Turn the ignition off");

        await Until(() => Shell.Current.CurrentPage is ToolboxPage);
        // The count after erasing equals the minimum of two keys the tool asked for.
        Assert.Equal(2, await Keys());
    }

    [Fact]
    public async Task AftermarketUserProgramsOneMoreKeyAfterTheNastfLogin()
    {
        await StartAsync(aftermarket: true);
        try
        {
            // Read before programming so the result can be checked as exactly one more key.
            var before = await Keys();
            await Select("Program Keys");
            await NastfLogin("nastf-key");
            await Steps("Insert the new key");

            // The programming step lasts 100 s.
            await Task.Delay(100_000);
            // Polled only after the delay, so the success question is looked for once the
            // programming step has had its full time.
            await Until(() => Shell.Current.CurrentPage.BindingContext is QuestionViewModel q && q.Question.Contains("Key programmed successfully"));
            // No answers the success question and must lead back to the toolbox.
            await Ui(() => { ((QuestionViewModel)Shell.Current.CurrentPage.BindingContext).NoClicked.Execute(null); return 0; });
            await Until(() => Shell.Current.CurrentPage is ToolboxPage);
            Assert.Equal(before + 1, await Keys());
        }
        finally
        {
            // Signing out here stops the aftermarket user from carrying over into later tests,
            // even when an assertion above fails.
            await Ui(() => App.User = null);
        }
    }

    [Fact]
    public async Task AWrongNastfPasswordIsRefusedAndCancelLeavesTheTool()
    {
        await StartAsync(aftermarket: true);
        try
        {
            await Select("Erase Keys");
            // Asked grows over the whole run, so its current count marks where this login
            // attempt's prompts begin.
            var asked = Asked.Count;
            await NastfLogin("wrong");

            // Only prompts after that mark count, and the login page must still be on top after
            // the refusal.
            await Until(() => Asked.Skip(asked).Any(q => q.Contains("Invalid username or password")) && Shell.Current.CurrentPage is NASTFLoginView);
            await Ui(() => { ((NASTFLoginViewModel)Shell.Current.CurrentPage.BindingContext).UserCanceled.Execute(null); return 0; });
            await Until(() => Shell.Current.CurrentPage is ToolboxPage && Bcm().Session == Session.DefaultSession);
        }
        finally
        {
            await Ui(() => App.User = null);
        }
    }

    [Fact]
    public async Task ASecurityCodeTheVehicleRefusesEndsTheTool()
    {
        // The server answers for the typed VIN, vehicle 2, while the dongle is on vehicle 1.
        await StartAsync(vin: "1SMPL4CY7N0000002");
        await Select("Erase Keys");

        // Security access is refused because the code comes for vehicle 2 while the dongle is on
        // vehicle 1; the tool shows the error and returns to the toolbox.
        await Until(() => Asked.Any(q => q.Contains("Error: Security access was denied.")) && Shell.Current.CurrentPage is ToolboxPage);
    }

    /// <summary>
    /// Signs the dealer in, or the aftermarket user (whom the test signs out at its end), loads the
    /// vehicle over the dongle and runs Key Programming from the toolbox up to its menu.
    /// </summary>
    private static async Task StartAsync(bool aftermarket = false, string vin = "1SMPL2BX5M0000001")
    {
        await SignInAsync();
        if (aftermarket)
        {
            // The user signed in by SignInAsync is dropped, and the two queued answers are taken
            // by the aftermarket login's prompts in the order queued.
            await Ui(() => App.User = null);
            Answers.Enqueue("tech1");
            Answers.Enqueue("tech-pass");
            await Ui(() => { new AuthenticationPageViewModel().LoginCommand.Execute("AFTERMARKET"); return 0; });
            await Until(() => App.User != null);
        }
        await ConnectDongleAsync();
        await LoadVehicleAsync(vin);
        await Ui(() => Shell.Current.GoToAsync("//Toolbox")).Unwrap();
        var tool = await Ui(() => new ToolboxPageViewModel().Tools.Single(t => t.ApplicationId == "PATS"));
        await Ui(() => { new ToolboxButton(tool).SendClicked(); return 0; });
        await Steps("Ignition on, engine off");
        await Until(() => Shell.Current.CurrentPage.BindingContext is SelectionViewModel);
    }

    private static Jalrenor.Comms.Domain.Models.Module Bcm() => VirtualNetworkLocator.Instance.Module(0x726);

    /// <summary>
    /// The keys the vehicle's BCM holds, read as the tool reads them.
    /// </summary>
    private static Task<byte> Keys() => new KeyProgrammingUtils(null, Bcm(), null, null).RequestNumberOfKeysProgrammed(Bcm());

    private static Task<int> Select(string item) => Ui(() =>
    {
        var menu = (SelectionViewModel)Shell.Current.CurrentPage.BindingContext;
        // The item is chosen before the command runs.
        menu.Item = item;
        menu.SelectClicked.Execute(null);
        return 0;
    });

    private static async Task NastfLogin(string key)
    {
        await Until(() => Shell.Current.CurrentPage is NASTFLoginView);
        await Ui(() =>
        {
            var login = (NASTFLoginViewModel)Shell.Current.CurrentPage.BindingContext;
            // The NASTF id is fixed, so only the key decides whether the login succeeds.
            login.Id = "NASTF-0001";
            login.Key = key;
            login.LoginCommand.Execute(null);
            return 0;
        });
    }

    /// <summary>
    /// Waits for each step's text in turn and confirms it (Yes or the instruction's button).
    /// </summary>
    private static async Task Steps(params string[] texts)
    {
        foreach (var text in texts)
        {
            // Texts are matched with Contains, so a fragment is enough, and any other page keeps
            // the wait going.
            await Until(() => Shell.Current.CurrentPage.BindingContext switch
            {
                QuestionViewModel q => q.Question.Contains(text),
                InstructionViewModel i => i.Instruction.Contains(text),
                _ => false
            });
            await Confirm();
        }
    }
}
