/*
 * Shows the phone tab set on phone devices and guards Shell navigation. Routes whose target
 * contains VehicleInfo, Toolbox or PTS are cancelled with an error modal until vehicle information
 * exists and VehicleIdPageViewModel enables tabs. A PTS route is also cancelled once allowed, and
 * an external browser opens a URL chosen by user type instead. The tap handlers open the device
 * manager as a modal page or the user information page, and log any exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.Data.Enumerations;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Pages;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.DiagNow.Maui.ViewModels;
using Lanromex.Jalrenor.Comms.Domain.Models;
using MetroLog;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;

namespace Lanromex.DiagNow.Maui;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public partial class AppShell : Shell
{
    private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(AppShell));
    public AppShell()
    {
        InitializeComponent();
        // Other idioms keep whatever CurrentItem the XAML markup set.
        if (DeviceInfo.Idiom == DeviceIdiom.Phone) CurrentItem = PhoneTabs;
    }

    protected override async void OnNavigating(ShellNavigatingEventArgs args)
    {
        base.OnNavigating(args);
        var target = args.Target.Location.OriginalString;
        // Matching is by substring of the original target string, so any route whose text contains
        // one of these words is guarded.
        if (target.Contains("VehicleInfo") || target.Contains("Toolbox") || target.Contains("PTS"))
        {
            var vnet = VirtualNetwork.Instance;
            if (vnet?.VehicleInformation is null || !VehicleIdPageViewModel.IsTabsEnabled)
            {
                args.Cancel();
                await Application.Current?.MainPage!.DisplayErrorModal(Translations.Error.Translate(), "The Vehicle is not loaded completely. Please dont switch tabs meanwhile!", Translations.OK.Translate());
                return;
            }

            // Reached only once vehicle information is loaded, so OpenBrowserAsync can read the
            // VIN.
            if (target.Contains("PTS"))
            {
                args.Cancel();
                await OpenBrowserAsync(vnet);
            }
        }
    }

    private async Task OpenBrowserAsync(VirtualNetwork network)
    {
        Log.Info("User opened PTS");
        string ptsUrl;
        // Aftermarket users get a fixed address; every other user type gets a login URL that
        // carries the loaded vehicle's VIN and the runtime platform.
        if (App.User.UserType == UserType.AFTERMARKET)
        {
            ptsUrl = "https://www.aftermarket-docs.example";
        }
        else
        {
            ptsUrl =
                $"https://m.workshop-portal.example/login?vin={network.VehicleInformation.Vin}&version=5&os={Device.RuntimePlatform}";
        }

        await Browser.OpenAsync(new Uri(ptsUrl));
    }

    private async void DeviceManager_Tapped(object? sender, EventArgs e)
    {
        // The catch keeps the exception from escaping this async void handler.
        try
        {
            await Application.Current!.MainPage!.Navigation.PushModalAsync(new DeviceManagerPage(false));
        }
        catch (Exception ex)
        {
            Log.Error("Error launching device manager", ex);
        }
    }

    private static async void Settings_Tapped(object? sender, EventArgs e)
    {
        try
        {
            await App.NavigateToUserInformationAsync(sender, e);
        }
        catch (Exception ex)
        {
            Log.Error("Error launching user information", ex);
        }
    }
}
