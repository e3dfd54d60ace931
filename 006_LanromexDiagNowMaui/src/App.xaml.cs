/*
 * Holds the app's process-wide static state and handles startup, theming, deep links and a few
 * settings kept in Preferences. The constructor sets the data folders, the message repository, the
 * shell, the stored theme and a service container. OnStart then sends the user to authentication,
 * unless HandleAppUriRequest has raised isAppLinkLinking to say a deep link is being handled. A
 * deep link must carry an unexpired token before a VIN scan starts on the main thread. User
 * settings and saved or favorite VCM entries are stored as JSON strings; ShowFavoriteVCMSwitch is
 * cleared when a favorite is set or loaded, and raised when one is removed.
 */
using MetroLog;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using Lanromex.DiagNow.Maui.Constants;
using Lanromex.DiagNow.Maui.Data.DisplayAndPlatform;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Extensions;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Pages;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.DiagNow.Maui.ViewModels;
using Lanromex.Jalrenor.Data.Zentanix.Constants;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Repositories;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using Type = System.Type;

namespace Lanromex.DiagNow.Maui;

public partial class App : Application
{
    private static readonly ILogger Log = LoggerFactory.GetLogger("App");

    public static bool LandInToolsDisplayPageInToolboxTab = false;
    public static Lanromex.DiagNow.Maui.Data.Models.UserInformation User;
    public static MessageRepository Messages;

    public readonly IServiceProvider serviceProvider;

    public static VehicleIdPage _vehicleIdPage;

    /// <summary>
    /// These four are computed on every read from the current region and UI culture. Messages is
    /// built once in the constructor from the two-letter pair, so it keeps the startup values even
    /// if the culture changes later.
    /// </summary>
    public static string TwoLetterISOCountryCode => RegionInfo.CurrentRegion.TwoLetterISORegionName;
    public static string ThreeLetterISOCountryCode => RegionInfo.CurrentRegion.ThreeLetterISORegionName;
    public static string TwoLetterISOLanguageCode => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    public static string ThreeLetterISOLanguageCode => CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;

    public static UserSettings UserSettings { get; set; }
    public static VehicleImageCache VehicleImage { get; set; }

    /// <summary>
    /// Width and Height read straight through to the shared displayAndPlatform instance created
    /// below.
    /// </summary>
    public static double Width => displayAndPlatform.width;
    public static double Height => displayAndPlatform.height;

    /// <summary>
    /// These actions stay null until something assigns them, so a caller must check before invoking
    /// one.
    /// </summary>
    public static Action EnableAndroidBluetooth { get; set; }

    public static int AndroidBuildVersion { get; internal set; }
    public static bool AndroidLocationEnabled { get; set; }
    public static bool IsPermittedBluetooth { get; set; }
    public static Action OpenAndroidLocationSettings { get; set; }
    public static Action CheckIfEnabledAndroidLocation { get; set; }
    public static Action CheckIfPermittedAndroidBluetooth { get; set; }
    public static PermissionTextsModel permissionTexts { get; set; }

    public static GetApplicationManifestResponse appPackagingResponse { get; set; }

    /// <summary>
    /// Set while HandleAppUriRequest runs, so that OnStart skips its authentication redirect.
    /// </summary>
    public static bool isAppLinkLinking = false;

    public static DisplayAndPlatform displayAndPlatform = new DisplayAndPlatform();
    public static bool IsConnected = false;
    public static bool ShowFavoriteVCMSwitch = false;

    public App()
    {
        InitializeComponent();

        // Both folders sit under the app data directory, and the base folder is nested inside the
        // download folder.
        Settings.BaseDataDownloadLocation = Path.Combine(FileSystem.Current.AppDataDirectory, "LanromexMotorCompany", "data");
        Settings.BaseDataLocation = Path.Combine(FileSystem.Current.AppDataDirectory, "LanromexMotorCompany", "data", "base");
        Messages = new MessageRepository(TwoLetterISOLanguageCode, TwoLetterISOCountryCode);

        MainPage = new AppShell();

        UserSettings = GetUserSettings();
        // User's app theme preference, stored in the settings, takes precedence.
        UserAppTheme = UserSettings.Theme == AppTheme.Unspecified ? AppTheme.Light : UserSettings.Theme;
        SetAppTheme(UserAppTheme);

        permissionTexts = PermissionTexts.StaticValues;

        // Only the vehicle ID view model is registered here, as a singleton. HandleAppUriRequest
        // does not resolve it from this container; it constructs its own instance.
        ServiceCollection services = new ServiceCollection();
        services.AddSingleton<VehicleIdPageViewModel>();
        serviceProvider = services.BuildServiceProvider();
        
        // A trace file left by an earlier run is deleted, so each session starts without one.
        var appCanTracePath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AppCanTrace.txt");
        if (File.Exists(appCanTracePath))
        {
            File.Delete(appCanTracePath);
        } 
        Log.Info("Starting the App......");
    }

    protected override async void OnStart()
    {
        base.OnStart();

        // A launch that came through a deep link skips the redirect below.
        if (isAppLinkLinking)
            return;

        // Phones navigate to the Shell route "//Authentication", while other idioms push
        // AuthenticationPage as a modal. Both first check the modal stack, so a second
        // AuthenticationPage is never added on top of an existing one.
        if (DeviceInfo.Idiom == DeviceIdiom.Phone)
        {
            if(!Shell.Current.Navigation.ModalStack.Any(x => x is AuthenticationPage))
                await Shell.Current.GoToAsync("//Authentication");
        }
        else
        {
            if (!Shell.Current.Navigation.ModalStack.Any(x => x is AuthenticationPage))
                await Shell.Current.Navigation.PushModalAsync(new AuthenticationPage());
        }
    }

    public async void InitilizeApp()
    {
        // Replacing MainPage discards the old shell and its navigation state before returning to
        // authentication.
        MainPage = new AppShell();
        await Shell.Current.GoToAsync("//Authentication");
    }

    protected override Window CreateWindow(IActivationState? activationState)
    {
        var window = base.CreateWindow(activationState);

        // Only desktop windows get a minimum size, 1500 by 700.
        if (DeviceInfo.Idiom == DeviceIdiom.Desktop)
        {
            window.MinimumWidth = 1500d;
            window.MinimumHeight = 700d;
        }

        return window;
    }

    public void HandleAppUriRequest(Uri uri)
    {
        isAppLinkLinking = true;
        string securedToken = null;
        Log.Info("App linking process began....");

        string url = WebUtility.UrlDecode(uri.OriginalString);

        // The path comparison ignores case: "/PTS" passes, but "/pts/" does not.
        if (uri.LocalPath.ToLower() != "/pts")
        {
            // The alert is queued through Task.Run and then the main thread, so this method
            // returns without waiting for it.
            _ = Task.Run(() =>
            {
                Log.Warn("App linking attempted with wrong path!");
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await Application.Current.MainPage.DisplayAlert(Translations.InvalidUrl.Translate(), Translations.InvalidUrlMessage.Translate(), Translations.OK.Translate());
                    return;
                });
            });
            return;
        }

        // With no query string and no logged-in user, there is no token to check.
        if (string.IsNullOrEmpty(uri.Query) && User == null)
        {
            Log.Warn("User not logged in and No token provided from PTS!");
            showUnauthorizedPopup();
            return;
        }

        // A link with "?zentanixToken=abc" yields "abc". An empty query falls back to the
        // logged-in user's stored token.
        securedToken = string.IsNullOrEmpty(uri.Query) ? User.SecuredToken : HttpUtility.ParseQueryString(uri.Query)["zentanixToken"];

        try
        {
            // A malformed or null token throws here and ends in the catch. Otherwise only ValidTo
            // is compared with the current UTC time.
            var jwtFromUri = new JwtSecurityToken(securedToken);
            var expireDate = jwtFromUri?.ValidTo;
            if (expireDate < DateTime.UtcNow)
            {
                Log.Error("Expired jwt token");
                showUnauthorizedPopup();
                return;
            }
        }
        catch (Exception ex)
        {
            Log.Error("Invalid or null jwt token", ex);
            showUnauthorizedPopup();
            return;
        }

        // Navigation runs on the main thread. On Windows and Mac Catalyst an AuthenticationPage is
        // pushed instead of scanning. Elsewhere, a view model built with the token runs
        // ScanVinCommand on a background task, but only when CanExecute allows it.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            try
            {
                if (DeviceInfo.Platform == DevicePlatform.WinUI || DeviceInfo.Platform == DevicePlatform.MacCatalyst)
                {
                    await Application.Current.MainPage.Navigation.PushModalAsync(new AuthenticationPage());
                    return;
                }

                var scanVinCommand = new VehicleIdPageViewModel(true, securedToken).ScanVinCommand;
                if (scanVinCommand.CanExecute(securedToken))
                {
                    await Task.Run(() => scanVinCommand.Execute(securedToken));
                }
            }
            catch (Exception ex)
            {
                // The token is removed from the decoded URL before logging, so it never reaches
                // the log. Both strings are in decoded form, so they match.
                string uriString = url.Replace(securedToken, "");
                Log.Error("Error handling app linking request for URI: " + uriString, ex);
            }
        });

        // The flag is cleared once the main-thread work is queued, not when that work finishes.
        isAppLinkLinking = false;
    }

    void showUnauthorizedPopup()
    {
        // The alert is marshalled to the main thread because callers can reach this method from
        // any thread.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await Application.Current.MainPage.DisplayAlert(Translations.Unauthorized.Translate(), Translations.UnauthorizedMessage.Translate(), Translations.OK.Translate());
            return;
        });

    }

    public static void SaveUserSettings()
    {
        // The whole static UserSettings object is written under the key "UserSettings", which
        // GetUserSettings reads back.
        var serilzedUserSettings = JsonConvert.SerializeObject(UserSettings);
        Preferences.Set("UserSettings", serilzedUserSettings);
    }

    public static UserSettings GetUserSettings()
    {
        var userSettings = new UserSettings();
        // A missing key and an empty stored string both produce ToDefault(). Stored JSON is
        // deserialized as it is, without defaults applied.
        if (Preferences.ContainsKey("UserSettings"))
        {
            var serializedUserSettings = Preferences.Get("UserSettings", "");
            if (!string.IsNullOrEmpty(serializedUserSettings))
            {
                userSettings = JsonConvert.DeserializeObject<UserSettings>(serializedUserSettings);
            }
            else
            {
                userSettings = userSettings.ToDefault();
            }
        }
        else
        {
            userSettings = userSettings.ToDefault();
        }
        return userSettings;
    }

    public static void SetVehicleIdPage(VehicleIdPage vehicleIdPage)
    {
        // Holds a single page reference; each call replaces the previous one.
        _vehicleIdPage = vehicleIdPage;
    }

    public static VehicleIdPage GetVehicleIdPage()
    {
        return _vehicleIdPage;
    }

    // Method to Get specific Service from DI
    public object GetService(Type serviceType, IServiceProvider serviceProvider)
    {
        // Resolves from the provider argument, which shadows the serviceProvider field. An
        // unregistered type gives null.
        return serviceProvider.GetService(serviceType);
    }

    public static void Navigate(string route)
    {
        // The navigation is queued and not awaited, so the caller cannot wait for it or catch its
        // errors.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await Shell.Current.GoToAsync(route);
        });
    }

    static void Current_RequestedThemeChanged(object sender, global::Microsoft.Maui.Controls.AppThemeChangedEventArgs e)
    {
        SetAppTheme(e.RequestedTheme);
    }

    static void SetAppTheme(AppTheme theme)
    {
        // Every theme other than Dark, including Unspecified, becomes Light.
        if (theme == AppTheme.Dark)
        {
            Application.Current.UserAppTheme = AppTheme.Dark;
        }
        else
            Application.Current.UserAppTheme = AppTheme.Light;
    }

    public static async Task NavigateToUserInformationAsync(object sender, EventArgs e)
    {
        try
        {
            if (DeviceInfo.Platform == DevicePlatform.Android || DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // If a UserDetailsPage is already in the modal stack, nothing is pushed, so
                // repeated taps cannot stack duplicates.
                IEnumerable<Page> pageStack = Shell.Current.Navigation.ModalStack.Where(i => i != null);
                foreach (var page in pageStack)
                {
                    if (page is UserDetailsPage)
                    {
                        return;
                    }
                }
                await Shell.Current.Navigation.PushModalAsync(new UserDetailsPage(), true);
            }
            else
            {
                IEnumerable<Page> navStack = Shell.Current.Navigation.ModalStack.Where(i => i != null);
                foreach (var page in navStack)
                {
                    if (page is UserDetailsPage)
                    {
                        return;
                    }
                }
                await Shell.Current.Navigation.PushModalAsync(new UserDetailsPage(), true);
            }

        }
        catch (Exception ex)
        {
            // Navigation errors are logged and not rethrown.
            Log.Error("Error navigating to user information screen", ex);
        }
    }

    public static void SaveVCM(string id, string name, bool favorite = false)
    {
        var vehicleModule = new SavedVCM(id, name, favorite);
        var serilzedVCM = JsonConvert.SerializeObject(vehicleModule);
        // The VCM id itself is the Preferences key, so each id has one entry and saving again
        // replaces it.
        Preferences.Set(id, serilzedVCM);
    }

    public static SavedVCM GetSavedVCM(string id)
    {
        // When nothing is stored for the id, a blank SavedVCM(null, null, false) is returned
        // instead of null.
        var savedVCM = new SavedVCM(null, null, false);
        if (Preferences.ContainsKey(id))
        {
            var serializedVCM = Preferences.Get(id, "");
            if (!string.IsNullOrEmpty(serializedVCM))
            {
                savedVCM = JsonConvert.DeserializeObject<SavedVCM>(serializedVCM);
            }
        }
        return savedVCM;
    }

    public static SavedVCM GetFavoriteVCM()
    {
        var savedVCM = new SavedVCM(null, null, false);
        if (Preferences.ContainsKey("DefaultVCM"))
        {
            var serializedVCM = Preferences.Get("DefaultVCM", "");
            if (!string.IsNullOrEmpty(serializedVCM))
            {
                // The switch is cleared only when a stored favorite is found. An empty or missing
                // entry leaves it unchanged.
                ShowFavoriteVCMSwitch = false;
                savedVCM = JsonConvert.DeserializeObject<SavedVCM>(serializedVCM);
            }
        }
        return savedVCM;
    }

    public static SavedVCM SetFavoriteVCM(SavedVCM savedVCM)
    {
        // A VCM that is not marked favorite is routed to RemoveFavoriteVCM.
        if (!savedVCM.IsFavorite) return RemoveFavoriteVCM(savedVCM);

        var serilzedVCM = JsonConvert.SerializeObject(savedVCM);
        Preferences.Set("DefaultVCM", serilzedVCM);
        // The VCM's own id entry is rewritten with favorite true, so it agrees with the
        // "DefaultVCM" entry.
        SaveVCM(savedVCM.ID, savedVCM.Name, true);
        ShowFavoriteVCMSwitch = false;
        return savedVCM;
    }

    public static SavedVCM RemoveFavoriteVCM(SavedVCM savedVCM)
    {
        savedVCM.IsFavorite = false;
        // The favorite is cleared by storing an empty string, which GetFavoriteVCM treats as no
        // favorite. The passed object itself is also changed.
        Preferences.Set("DefaultVCM", "");
        SaveVCM(savedVCM.ID, savedVCM.Name, false);
        ShowFavoriteVCMSwitch = true;
        return savedVCM;
    }

    static Calendar GetCalendarForCulture(CultureInfo culture)
    {
        // https://learn.microsoft.com/en-us/dotnet/standard/base-types/other-calendars
        // https://learn.microsoft.com/en-us/bingmaps/rest-services/common-parameters-and-types/supported-culture-codes
        switch (culture.Name)
        {
            case "ar-SA":
            case "dv-MV":
            case "ps-AF":
            case "ur-PK":
                return new UmAlQuraCalendar();

            case "fa-IR":
                return new PersianCalendar();

            case "he-IL":
                return new HebrewCalendar();

            case "ja-JP":
                return new JapaneseCalendar();

            case "ko-KR":
                return new KoreanCalendar();

            case "zh-CN":
            case "zh-SG":
                return new ChineseLunisolarCalendar();

            case "th-TH":
                return new ThaiBuddhistCalendar();

            default:
                return new GregorianCalendar();
        }
    }
}
