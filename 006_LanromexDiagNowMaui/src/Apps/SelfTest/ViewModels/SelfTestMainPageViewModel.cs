/*
 * Drives the self-test main page. Each time the page appears, it makes sure a vehicle network
 * exists and has been discovered. It then adds a module status control to moduleStack the first
 * time and only refreshes that control on later appearances. A command opens continuous-memory
 * results for a filtered list of modules, and Close pops the page and then sends an exit event.
 * The firstAppearance and moduleStatus fields persist across appearances, and the view must set
 * moduleStack before ViewAppearing runs.
 */
using CommunityToolkit.Maui;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.DiagNow.Maui.Controls;
using Lanromex.DiagNow.Maui.EnumMaps;
using Lanromex.DiagNow.Maui.Extensions;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.DiagNow.Maui.ViewModels;
using MetroLog;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Shapes;
using Newtonsoft.Json;

namespace Lanromex.DiagNow.Maui.Apps.SelfTest.ViewModels
{
    public class SelfTestMainPageViewModel : BaseViewModel
    {
        private readonly static ILogger Log = LoggerFactory.GetLogger(nameof(SelfTestMainPageViewModel));

        public static readonly string APP_ID = SelfTestMainPage.APP_ID;

        /// <summary>
        /// Built once and then reused, so returning from a results page refreshes the existing
        /// control instead of replacing it.
        /// </summary>
        private ModuleStatus moduleStatus;

        public Command RunAllCMDTCommand { get; private set;}

        internal StackLayout moduleStack { get; set; }

        public SelfTestMainPageViewModel()
        {
            RunAllCMDTCommand = new Command(HandleRunCMDTC_Clicked);
        }

        private bool firstAppearance = true;
        public async void ViewAppearing()
        {
            Log.Info("Initializing SelfTest Main Page");

            // The phase-start event is sent at the first appearance only, not on the way back
            // from a results page.
            if (firstAppearance)
            {
                ZentanixEventHelper.Instance.SendEvent("1", tacticType.PHASE_START, applicationStateType.ObdMain, APP_ID, Translations.SelfTest.Translate());
                firstAppearance = false;
            }

            var network = VirtualNetworkLocator.InstanceRequireDevice;

            if (network != null)
            {
                SetStatus(true);
                // Discovery runs only for a network that is not yet discovered, so repeat
                // appearances skip it.
                if (!network.IsDiscovered)
                    await network.DiscoverNetwork(App.User.SecuredToken, network.VehicleInformation.Vin, true, true);

                if(moduleStatus == null)
                {
                    // Clears any leftover children so the stack holds exactly the one control
                    // added below.
                    if (moduleStack.Children.Count > 0)
                    {
                        moduleStack.Children.Clear();
                    }

                    moduleStatus = new ModuleStatus(new ModuleStatusViewModel(VirtualNetworkLocator.Instance.VehicleInformation), false, SelfTestMainPage.APP_ID);
                    moduleStack.Children.Add(moduleStatus);
                }
                else
                {
                    // Later appearances take this branch and refresh the module data already on
                    // screen.
                    moduleStatus.UpateModules();
                }
                SetStatus(false);
            }
            else
            {
                // The alert runs on the main thread, and navigation to the vehicle identification
                // route waits until the user dismisses it.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await Application.Current.MainPage.DisplayAlert(Translations.Error.Translate(), Translations.InvalidVinMessage.Translate(), Translations.OK.Translate());
                    App.Navigate("//VehicleId");
                });
            }
        }

        private async void ModuleStatus_ButtonClicked(object sender, EventArgs e)
        {
            var network = VirtualNetworkLocator.Instance;

            string moduleAcr = ((Button)sender).Text;

            var module = network.Modules.FirstOrDefault(x => x.Acronym == moduleAcr);

            await Shell.Current.Navigation.PushAsync(new OnDemandResultsPage(module, true, APP_ID));
        }

        private async void HandleRunCMDTC_Clicked(object obj)
        {
            var network = VirtualNetworkLocator.Instance;
            if (network != null)
            {
                // If the vehicle reports the RdsService flag, every module is kept; otherwise only
                // equipped or responding ones are. Example: with no flag and modules A (equipped),
                // B (responding) and C (neither), the results page gets A and B.
                var modules = network.Modules.Where(m => network.VehicleInformation.ResponseInfo.RdsService || (m.Equipped || m.IsResponding)).ToList();

                await Shell.Current.Navigation.PushAsync(new ContinuousMemoryResultsPage(modules, APP_ID));
            }
        }

        internal async void Close()
        {
            // Ignored while loading, so the page cannot be popped in the middle of work.
            if (!IsLoading)
            {
                Log.Info("Closing SelfTest Main Page");

                await Shell.Current.Navigation.PopAsync();

                // The exit event is sent only after the pop has completed.
                ZentanixEventHelper.Instance.SendEvent("1", tacticType.PHASE_EXIT, applicationStateType.CONTINUOUS_CMCLE_RES_SCRN, APP_ID);
            }
        }
    }
}
