using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.Data.Enumerations;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Extensions;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Pages;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using MetroLog;
using Newtonsoft.Json;

namespace Lanromex.DiagNow.Maui.ViewModels
{
    /// <summary>
    /// Identifies the vehicle: its VIN read from the vehicle through the dongle, typed, or scanned;
    /// the vehicle then loads from the server and the other tabs open. Vehicles loaded before are
    /// listed (kept in the preferences under PreviousVehicles).
    /// </summary>
    public class VehicleIdPageViewModel : BaseViewModel
    {
        private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(VehicleIdPageViewModel));
        private static readonly Regex VinPattern = new Regex("^[A-HJ-NPR-Z0-9]{17}$");
        private const string PreviousVehiclesKey = "PreviousVehicles";

        private readonly bool _isAppLink;
        private readonly string _securedToken;
        private string _vin;
        private string _error;
        private string _errorDescription;
        private bool _isReadingVin;
        private bool _isScanningVin;
        private bool _canExecute;
        private bool _isVehicleDetailsVisible;
        private VehicleModel _selectedVehicle;
        private ImageSource _vehicleImage;

        /// <summary>
        /// True once a vehicle has loaded; the Vehicle Info, Toolbox and PTS tabs open only then.
        /// </summary>
        public static bool IsTabsEnabled { get; internal set; }

        public VehicleIdPageViewModel()
        {
            ReadVinCommand = new Command(async () => await ReadVinAsync(null));
            GoCommand = new Command(async () => await GoAsync());
            ScanVinCommand = new Command<string>(async token => await ScanVinAsync(token));
            VehicleList = new ObservableCollection<VehicleModel>(LoadPreviousVehicles());
        }

        /// <summary>
        /// For a link that opened the app: the vehicle loads with the link's token, and as no page
        /// shows this view model, its errors show as alerts.
        /// </summary>
        public VehicleIdPageViewModel(bool isAppLink, string securedToken) : this()
        {
            _isAppLink = isAppLink;
            _securedToken = securedToken;
        }

        public ICommand ReadVinCommand { get; }
        public ICommand GoCommand { get; }
        public ICommand ScanVinCommand { get; }
        public ObservableCollection<VehicleModel> VehicleList { get; }

        public string Vin
        {
            get => _vin;
            set
            {
                if (SetProperty(ref _vin, value?.Trim().ToUpperInvariant()))
                {
                    ShowError(null);
                    SetCanExecute();
                }
            }
        }

        public InputType InputType => string.IsNullOrEmpty(Error) ? InputType.Default : InputType.Error;

        public string Error
        {
            get => _error;
            private set
            {
                SetProperty(ref _error, value);
                OnPropertyChanged(nameof(InputType));
            }
        }

        public string ErrorDescription
        {
            get => _errorDescription;
            private set => SetProperty(ref _errorDescription, value);
        }

        public bool IsReadingVin
        {
            get => _isReadingVin;
            private set
            {
                SetProperty(ref _isReadingVin, value);
                SetCanExecute();
            }
        }

        public bool IsScanningVin
        {
            get => _isScanningVin;
            private set
            {
                SetProperty(ref _isScanningVin, value);
                SetCanExecute();
            }
        }

        /// <summary>
        /// Go is enabled while a VIN is typed and nothing is loading.
        /// </summary>
        public bool CanExecute
        {
            get => _canExecute;
            private set => SetProperty(ref _canExecute, value);
        }

        public bool IsVehicleDetailsVisible
        {
            get => _isVehicleDetailsVisible;
            private set => SetProperty(ref _isVehicleDetailsVisible, value);
        }

        public VehicleModel SelectedVehicle
        {
            get => _selectedVehicle;
            private set => SetProperty(ref _selectedVehicle, value);
        }

        public ImageSource VehicleImage
        {
            get => _vehicleImage;
            private set
            {
                SetProperty(ref _vehicleImage, value);
                OnPropertyChanged(nameof(HasImage));
            }
        }

        public bool HasImage => VehicleImage != null;

        private string SecuredToken => _securedToken ?? App.User?.SecuredToken;

        public void SetCanExecute()
        {
            CanExecute = !IsLoading && !IsReadingVin && !IsScanningVin && !string.IsNullOrEmpty(Vin);
        }

        /// <summary>
        /// Shows the loaded vehicle and the list as they are now, which another view model (an
        /// app link's) may have changed; a VIN typed or scanned since stays while the shown vehicle
        /// is still the loaded one.
        /// </summary>
        public void OnViewAppearing()
        {
            VehicleList.Clear();
            foreach (var vehicle in LoadPreviousVehicles())
                VehicleList.Add(vehicle);
            var loaded = VirtualNetworkLocator.Instance.VehicleInformation;
            if (IsTabsEnabled && loaded != null && SelectedVehicle?.Vin != loaded.Vin)
                GetPreviousVehicleDetails(VehicleList.FirstOrDefault(v => v.Vin == loaded.Vin));
            SetCanExecute();
        }

        /// <summary>
        /// Shows a listed vehicle's details and puts its VIN in the entry, ready for Go.
        /// </summary>
        public void GetPreviousVehicleDetails(VehicleModel vehicle)
        {
            SelectedVehicle = vehicle;
            IsVehicleDetailsVisible = vehicle != null;
            if (vehicle == null)
                return;
            if (App.VehicleImage?.Vin != vehicle.Vin)
                App.VehicleImage = new VehicleImageCache(vehicle.Vin, vehicle.ImageUrl);
            VehicleImage = App.VehicleImage.Image;
            Vin = vehicle.Vin;
        }

        /// <summary>
        /// Loads the typed VIN; an empty or malformed VIN shows the error under the entry.
        /// </summary>
        private async Task GoAsync()
        {
            if (string.IsNullOrEmpty(Vin) || !VinPattern.IsMatch(Vin))
            {
                ShowError(Translations.InvalidVinMessage.Translate());
                return;
            }
            await LoadVehicleAsync(Vin, SecuredToken);
        }

        /// <summary>
        /// Reads the VIN from the vehicle through the connected dongle, or the favourite dongle
        /// connected on its own, then loads the vehicle.
        /// </summary>
        private async Task ReadVinAsync(string securedToken)
        {
            var network = VirtualNetworkLocator.Instance;
            if (network.CommunicationInterface == null && await VirtualNetworkLocator.ConnectFavoriteAsync() == null)
            {
                ShowError("No VCM connected. Connect one under VCM Lite first.");
                return;
            }
            IsReadingVin = true;
            try
            {
                var vin = await network.ReadVin();
                if (string.IsNullOrEmpty(vin))
                {
                    ShowError("Unable to read the VIN from the vehicle.");
                    return;
                }
                Vin = vin;
            }
            finally
            {
                IsReadingVin = false;
            }
            await LoadVehicleAsync(Vin, securedToken ?? SecuredToken);
        }

        /// <summary>
        /// With a token (a link from the portal), the VIN is read from the vehicle and loaded with
        /// that token; without, the barcode scanner opens and puts what it reads in the entry.
        /// </summary>
        private async Task ScanVinAsync(string securedToken)
        {
            if (!string.IsNullOrEmpty(securedToken))
            {
                App.User ??= new UserInformation { SecuredToken = securedToken, UserId = securedToken.GetTokenClaimFromString("sub"), UserType = UserType.UNKNOWN };
                await ReadVinAsync(securedToken);
                if (_isAppLink && IsTabsEnabled)
                    App.Navigate("//VehicleInfo");
                return;
            }
            IsScanningVin = true;
            try
            {
                if (DeviceInfo.Idiom == DeviceIdiom.Phone)
                    await Shell.Current.GoToAsync("ScannerPage");
                else
                    await Shell.Current.Navigation.PushModalAsync(new ScannerPage());
            }
            finally
            {
                IsScanningVin = false;
            }
        }

        /// <summary>
        /// Loads the vehicle from the server into the session, with its tool manifest; on success
        /// the tabs open and the vehicle heads the list.
        /// </summary>
        private async Task LoadVehicleAsync(string vin, string securedToken)
        {
            IsTabsEnabled = false;
            SetStatus(true);
            SetCanExecute();
            try
            {
                var network = VirtualNetworkLocator.Instance;
                await network.SelectVin(vin, securedToken);
                var user = App.User;
                App.appPackagingResponse = await network.AppPackagingRepository.GetAppPackagingResponse(new GetApplicationManifestRequestType
                {
                    VIN = vin,
                    UserID = user?.UserId,
                    UserType = user?.UserType == UserType.AFTERMARKET ? UserTypeType.AFTERMARKET : UserTypeType.DEALER,
                    LanguageCode = user?.LanguageCode ?? App.TwoLetterISOLanguageCode,
                    CountryCode = user?.CountryCode ?? App.TwoLetterISOCountryCode,
                }, securedToken);

                var vehicle = VehicleModel.From(network.VehicleInformation);
                foreach (var old in VehicleList.Where(v => v.Vin == vehicle.Vin).ToList())
                    VehicleList.Remove(old);
                VehicleList.Insert(0, vehicle);
                Preferences.Set(PreviousVehiclesKey, JsonConvert.SerializeObject(VehicleList));
                GetPreviousVehicleDetails(vehicle);
                IsTabsEnabled = true;
                Log.Info($"Vehicle {vin} loaded");
            }
            catch (Exception ex)
            {
                Log.Error($"Loading vehicle {vin} failed", ex);
                ShowError(string.IsNullOrEmpty(ex.Message) ? Translations.InvalidVinMessage.Translate() : ex.Message);
            }
            finally
            {
                SetStatus(false);
                SetCanExecute();
            }
        }

        private void ShowError(string description)
        {
            Error = description == null ? null : Translations.Error.Translate();
            ErrorDescription = description;
            if (description != null && _isAppLink)
                MainThread.BeginInvokeOnMainThread(async () =>
                    await Application.Current.MainPage.DisplayAlert(Translations.Error.Translate(), description, Translations.OK.Translate()));
        }

        private static List<VehicleModel> LoadPreviousVehicles()
        {
            var json = Preferences.Get(PreviousVehiclesKey, null);
            return string.IsNullOrEmpty(json) ? new List<VehicleModel>() : JsonConvert.DeserializeObject<List<VehicleModel>>(json);
        }
    }
}
