using DiagNow.Host;
using Lanromex.DiagNow.Maui;
using Lanromex.DiagNow.Maui.Data.Enumerations;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Pages;
using Lanromex.DiagNow.Maui.TemplatesViewModels;
using Lanromex.DiagNow.Maui.ViewModels;
using Newtonsoft.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lanromex.DiagNow.Maui.Tests;

/// <summary>
/// One app for the tests, started as the host starts it: its data in a fresh folder, the
/// stand-in services on 127.0.0.1, the dark theme saved beforehand. Dialogs are answered from
/// Answers; the questions and the browser's addresses are recorded.
/// </summary>
public static class AppFixture
{
    public static readonly Queue<string> Answers = new();
    public static readonly List<string> Asked = new();
    public static readonly List<Uri> Browsed = new();

    /// <summary>
    /// The page the app showed over the shell at its start.
    /// </summary>
    public static Page FirstModal { get; private set; }

    private static readonly Lazy<Task> Started = new(async () =>
    {
        // Enough threads for the dongle's replies to arrive within the modules' timeouts on two cores.
        ThreadPool.SetMinThreads(16, 16);
        HostPlatform.Install(Path.Combine(Path.GetTempPath(), "DiagNow.Tests." + Guid.NewGuid().ToString("N")));
        HostPlatform.Ask = question =>
        {
            lock (Asked)
            {
                Asked.Add(question);
                // Answers go to the prompts and the sign-in page; alerts are closed.
                var typed = !question.StartsWith("ALERT") && !question.StartsWith("CHOOSE") && Answers.Count > 0;
                return Task.FromResult(typed ? Answers.Dequeue() : "");
            }
        };
        HostPlatform.OpenedInBrowser = Browsed.Add;
        await ServiceHost.StartAsync();
        var settings = new UserSettings().ToDefault();
        settings.Theme = AppTheme.Dark;
        Preferences.Set("UserSettings", JsonConvert.SerializeObject(settings));
        await HostPlatform.Ui.RunAsync(HostPlatform.StartApp);
        await Until(() => Shell.Current.Navigation.ModalStack.Count > 0);
        FirstModal = await Ui(() => Shell.Current.Navigation.ModalStack.Last());
    });

    public static Task StartAsync() => Started.Value;

    /// <summary>
    /// Runs the work on the app's main thread, as the pages do.
    /// </summary>
    public static Task<T> Ui<T>(Func<T> work) => HostPlatform.Ui.RunAsync(work);

    /// <summary>
    /// Waits until the condition holds (read on the main thread); fails after 20 s.
    /// </summary>
    public static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 400; i++)
        {
            if (await Ui(condition))
                return;
            await Task.Delay(50);
        }
        Assert.Fail("The app did not reach the expected state; last asked: " + string.Join(" | ", Asked.TakeLast(3)));
    }

    /// <summary>
    /// Signs the dealer in through the login page's view model, unless someone is signed in.
    /// </summary>
    public static async Task SignInAsync(string user = "dealer1", string password = "dealer-pass")
    {
        await StartAsync();
        if (await Ui(() => App.User != null))
            return;
        Answers.Enqueue(user);
        Answers.Enqueue(password);
        await Ui(() => { new AuthenticationPageViewModel().LoginCommand.Execute(nameof(UserType.DEALER)); return 0; });
        await Until(() => App.User != null);
    }

    /// <summary>
    /// The Vehicle ID page's view model, as the page binds it (the app's singleton).
    /// </summary>
    public static VehicleIdPageViewModel VehicleId() =>
        (VehicleIdPageViewModel)((App)Application.Current).GetService(typeof(VehicleIdPageViewModel), ((App)Application.Current).serviceProvider);

    /// <summary>
    /// Finds the simulated dongle and connects it through VCM Lite's view model, unless one is
    /// connected.
    /// </summary>
    public static async Task ConnectDongleAsync()
    {
        var manager = new DeviceManagerPageViewModel();
        await Ui(() => manager.ScanAsync()).Unwrap();
        if (await Ui(() => manager.ConnectedDevice == null))
            Assert.NotNull(await Ui(() => manager.ConnectAsync(manager.Devices.Single())).Unwrap());
    }

    /// <summary>
    /// Confirms the step on top: Yes, or the instruction's button.
    /// </summary>
    public static Task<int> Confirm() => Ui(() =>
    {
        var context = Shell.Current.CurrentPage.BindingContext;
        ((context as QuestionViewModel)?.YesClicked ?? ((InstructionViewModel)context).ContinueClicked).Execute(null);
        return 0;
    });

    public static async Task LoadVehicleAsync(string vin = "1SMPL2BX5M0000001")
    {
        await SignInAsync();
        var vm = await Ui(VehicleId);
        await Ui(() => { vm.Vin = vin; vm.GoCommand.Execute(null); return 0; });
        await Until(() => VehicleIdPageViewModel.IsTabsEnabled && vm.SelectedVehicle?.Vin == vin || vm.ErrorDescription != null);
    }
}
