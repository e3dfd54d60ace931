/*
 * Runs the app's user jobs end to end on the shared fixture: each test awaits StartAsync,
 * SignInAsync or LoadVehicleAsync, then drives the view models the pages bind and reads state back
 * through Ui, so app state is touched only on the main thread. Dialog questions land in Asked and
 * browser addresses in Browsed; a test queues replies in Answers before the step that asks for
 * them. The app, the signed-in user, the loaded vehicle and the connected dongle carry over
 * between tests, which run one at a time, so several tests clear App.User or the device first and
 * some put back what they change.
 */
using Lanromex.DiagNow.Maui.Data.Enumerations;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.Pages;
using Lanromex.DiagNow.Maui.ViewModels;
using Xunit;
using static Lanromex.DiagNow.Maui.Tests.AppFixture;

namespace Lanromex.DiagNow.Maui.Tests;

/// <summary>
/// The app's jobs as a user runs them, through the view models the pages bind, against the
/// stand-in services and the simulated dongle.
/// </summary>
public class AppJobTests
{
    [Fact]
    public async Task StartShowsTheLoginOverTheShellInTheSavedTheme()
    {
        // StartAsync is lazy, so whichever test runs first starts the app; FirstModal is what was
        // on top of the modal stack after launch.
        await StartAsync();

        Assert.IsType<AuthenticationPage>(FirstModal);
        // Dark was saved in the preferences before the app started, so this checks the saved theme
        // was applied at start.
        Assert.Equal(AppTheme.Dark, await Ui(() => Application.Current.UserAppTheme));
    }

    [Fact]
    public async Task DealerSignsInWithUserIdAndPasswordAndAWrongPasswordIsRefused()
    {
        await StartAsync();
        // Clears any user left by an earlier test so the login really runs.
        await Ui(() => App.User = null);
        // Only questions asked after this point count, so an earlier refusal message cannot end
        // the wait.
        var asked = Asked.Count;
        // The login prompts take the answers in order: user id first, then password.
        Answers.Enqueue("dealer1");
        Answers.Enqueue("wrong");
        await Ui(() => { new AuthenticationPageViewModel().LoginCommand.Execute("DEALER"); return 0; });
        // The refusal comes as an alert, which the fixture records and answers with an empty
        // reply.
        await Until(() => Asked.Skip(asked).Any(q => q.Contains("Invalid username or password")));
        Assert.Null(await Ui(() => App.User));

        // With the user still cleared, SignInAsync queues the right password and waits for
        // App.User.
        await SignInAsync();

        var user = await Ui(() => App.User);
        Assert.Equal(UserType.DEALER, user.UserType);
        Assert.Equal("dealer1", user.UserId);
        Assert.StartsWith("eyJ", user.SecuredToken);
    }

    [Fact]
    public async Task AftermarketUserSignsInAtTheSignInPage()
    {
        await StartAsync();
        await Ui(() => App.User = null);
        Answers.Enqueue("tech1");
        Answers.Enqueue("tech-pass");

        // Aftermarket sign-in goes through the browser: its authorize address ends up in Browsed,
        // and the queued answers complete the sign-in page.
        await Ui(() => { new AuthenticationPageViewModel { SelectedCountry = "Canada" }.LoginCommand.Execute("AFTERMARKET"); return 0; });
        await Until(() => App.User != null);

        var user = await Ui(() => App.User);
        Assert.Equal(UserType.AFTERMARKET, user.UserType);
        Assert.Equal("Terry Tech", user.Name);
        Assert.Contains(Browsed, uri => uri.AbsolutePath.EndsWith("/fma/authorize"));
        // Signs out again so later tests sign in as the dealer through SignInAsync.
        await Ui(() => App.User = null);
    }

    [Fact]
    public async Task TypedVinLoadsTheVehicleAndOpensTheTabs()
    {
        await LoadVehicleAsync();

        var vm = await Ui(VehicleId);
        Assert.True(VehicleIdPageViewModel.IsTabsEnabled);
        Assert.Null(vm.ErrorDescription);
        Assert.Equal("2021 Sample Pickup", vm.SelectedVehicle.DisplayName);
        Assert.Equal("1SMPL2BX5M0000001", vm.VehicleList.First().Vin);

        // A VIN scanned after the load stays in the entry when the page shows again.
        await Ui(() => { vm.Vin = "1SMPL4CY7N0000002"; vm.OnViewAppearing(); return 0; });
        Assert.Equal("1SMPL4CY7N0000002", await Ui(() => vm.Vin));
    }

    [Fact]
    public async Task VehicleIdPageMadeWithTheMainViewModelAppearsWithTheAppsViewModel()
    {
        await SignInAsync();

        // The page is built with a different view model, yet its BindingContext must be the app's
        // singleton.
        var page = await Ui(() => new VehicleIdPage(new MainViewModel()));
        await Ui(() => Shell.Current.Navigation.PushAsync(page)).Unwrap();

        Assert.Same(await Ui(VehicleId), await Ui(() => page.BindingContext));
        // Pops the page so the shell is left as it was found.
        await Ui(() => Shell.Current.Navigation.PopAsync()).Unwrap();
    }

    [Fact]
    public async Task EmptyOrUnknownVinShowsTheErrorAndTheTabsStayClosed()
    {
        await SignInAsync();
        var vm = await Ui(VehicleId);
        // An empty VIN fails validation at once, so the error is read without waiting.
        await Ui(() => { vm.Vin = ""; vm.GoCommand.Execute(null); return 0; });
        Assert.Equal("Please enter a valid 17 character VIN.", await Ui(() => vm.ErrorDescription));

        await LoadVehicleAsync("1SMPL2BX5M0009999");

        Assert.Contains("not found", vm.ErrorDescription);
        // With no vehicle loaded the tabs stay closed, so navigating to Toolbox is refused and the
        // shell's location never contains it.
        Assert.False(VehicleIdPageViewModel.IsTabsEnabled);
        await Ui(() => Shell.Current.GoToAsync("//Toolbox")).Unwrap();
        Assert.DoesNotContain("Toolbox", await Ui(() => Shell.Current.CurrentState.Location.OriginalString));
    }

    [Fact]
    public async Task DongleConnectsIsRenamedMadeFavouriteAndReadsTheVinOnItsOwn()
    {
        await SignInAsync();
        var vm = await Ui(VehicleId);
        // With no device connected, Read VIN must report an error instead of reading.
        await Ui(() => VirtualNetworkLocator.Device = null);
        await Ui(() => { vm.ReadVinCommand.Execute(null); return 0; });
        await Until(() => vm.ErrorDescription != null);
        Assert.StartsWith("No VCM connected", await Ui(() => vm.ErrorDescription));

        await ConnectDongleAsync();
        var info = await Ui(() => new DeviceInfoPageViewModel { ID = VirtualNetworkLocator.Device.Name, Name = VirtualNetworkLocator.Device.Name, NewName = "My van" });
        // Confirming the new name and then SaveCheck store the name and make this device the
        // favourite, as the next two asserts check.
        await Ui(info.DisplayDeviceNameConfirmation).Unwrap();
        await Ui(info.SaveCheck).Unwrap();
        Assert.Equal("My van", await Ui(() => App.GetSavedVCM(info.ID).Name));
        Assert.Equal(info.ID, await Ui(() => App.GetFavoriteVCM().ID));

        // With the dongle dropped, Read VIN connects the favourite on its own.
        await Ui(() => { VirtualNetworkLocator.Device = null; vm.Vin = ""; vm.ReadVinCommand.Execute(null); return 0; });
        // Read VIN runs in the background; the wait ends once a VIN arrives and loading has
        // stopped.
        await Until(() => vm.Vin != "" && !vm.IsLoading);
        Assert.Equal("1SMPL2BX5M0000001", await Ui(() => vm.Vin));
        Assert.Equal(info.ID, await Ui(() => VirtualNetworkLocator.Device?.Name));
        Assert.True(VehicleIdPageViewModel.IsTabsEnabled);
        // Removes the favourite so later tests that drop the dongle do not see it reconnect on its
        // own.
        await Ui(() => App.RemoveFavoriteVCM(App.GetFavoriteVCM()));
    }

    [Fact]
    public async Task VehicleInfoShowsTheVehicleAndItsModulesByNetwork()
    {
        await LoadVehicleAsync();

        // Refresh fills the view model from the vehicle loaded above.
        var info = await Ui(() => { var vm = new VehicleInfoPageViewModel(); vm.Refresh(); return vm; });

        Assert.Equal("2021 Sample Pickup", info.FullName);
        Assert.Equal(new[] { "HSCAN1", "HSCAN2" }, info.Networks.Select(n => n.Key));
        Assert.Contains("PCM 0x7E0", info.Networks[0].Value);
    }

    [Fact]
    public async Task ToolboxListsTheToolsInTheVehiclesManifest()
    {
        await LoadVehicleAsync();

        // SupportedOnActiveVehicle checks each tool's id against the loaded vehicle's manifest;
        // only the first two ids are compared, in order.
        var supported = await Ui(() => new ToolboxPageViewModel().Tools.Where(t => t.SupportedOnActiveVehicle()).Select(t => t.ApplicationId).ToList());

        Assert.Equal(new[] { "SELFTEST", "PATS" }, supported.Take(2));
        Assert.False(await Ui(() => new Data.Models.ToolInformation("NOT-IN-MANIFEST", "Other", "Other").SupportedOnActiveVehicle()));
    }

    [Fact]
    public async Task PtsTabOpensThePortalForTheLoadedVinInTheBrowser()
    {
        await LoadVehicleAsync();

        // The PTS tab opens the portal in the browser with the VIN in the query, and the shell
        // must not stay on PTS.
        await Ui(() => Shell.Current.GoToAsync("//PTS")).Unwrap();

        await Until(() => Browsed.Any(u => u.Query.Contains("vin=1SMPL2BX5M0000001")));
        Assert.DoesNotContain("PTS", await Ui(() => Shell.Current.CurrentState.Location.OriginalString));
    }

    [Fact]
    public async Task SigningOutReturnsToTheLoginAndClosesTheVehiclesTabs()
    {
        await LoadVehicleAsync();

        await Ui(() => { new UserDetailsPageViewModel().SignOutCommand.Execute(null); return 0; });

        // Sign-out finishes asynchronously; the wait ends when the shell shows the authentication
        // route.
        await Until(() => Shell.Current.CurrentState.Location.OriginalString.Contains("Authentication"));
        Assert.Null(await Ui(() => App.User));
        await Ui(() => Shell.Current.GoToAsync("//Toolbox")).Unwrap();
        // With the vehicle's tabs closed after sign-out, Toolbox is refused again.
        Assert.DoesNotContain("Toolbox", await Ui(() => Shell.Current.CurrentState.Location.OriginalString));
    }

    [Fact]
    public async Task AppLinkLoadsTheVehicleAndRefusesAWrongPathOrAnExpiredToken()
    {
        await SignInAsync();
        await ConnectDongleAsync();
        var app = await Ui(() => (App)Application.Current);
        var expired = "eyJhbGciOiJIUzI1NiJ9.eyJzdWIiOiJkZWFsZXIxIiwiZXhwIjoxNjAwMDAwMDAwfQ.c2ln";

        // Both links go in one call: the unknown path must give an Invalid link dialog and the
        // token link an Unauthorized one; the wait needs both in Asked, in any order.
        await Ui(() => { app.HandleAppUriRequest(new Uri("diagnow://app/other")); app.HandleAppUriRequest(new Uri("diagnow://app/pts?zentanixToken=" + expired)); return 0; });
        await Until(() => Asked.Any(q => q.Contains("Invalid link")) && Asked.Any(q => q.Contains("Unauthorized")));

        // The dongle is set as the communication interface before a pts link without a token,
        // which is expected to read the VIN over it and open the tabs.
        await Ui(() => { VirtualNetworkLocator.Create().CommunicationInterface = VirtualNetworkLocator.Device; app.HandleAppUriRequest(new Uri("diagnow://app/pts")); return 0; });
        await Until(() => VirtualNetworkLocator.Instance.VehicleInformation?.Vin == "1SMPL2BX5M0000001" && VehicleIdPageViewModel.IsTabsEnabled);
    }
}
