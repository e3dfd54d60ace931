using System.Windows.Input;
using Lanromex.DiagNow.Maui.Apps.SelfTest;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.DiagNow.Maui.ViewModels
{
    /// <summary>
    /// The vehicle over its modules (ModuleStatus): its name, image and main features, the
    /// odometer the view reads, and the module buttons' command, which opens the module's results
    /// for the tool named by nextPage.
    /// </summary>
    public class ModuleStatusViewModel : BaseViewModel
    {
        private string _odometer;
        private string _vehicleImage;

        public ModuleStatusViewModel(VehicleNetwork vehicle)
        {
            var features = vehicle?.Features?.PrimaryFeatures;
            FullName = vehicle?.DisplayName;
            Vin = vehicle?.Vin;
            BodyStyle = features?.BodyCabStyle?.Description;
            Engine = features?.Engine?.Description;
            Transmission = features?.Transmission?.Description;
            DriveType = features?.DriveType?.Description;
            AirConditioning = features?.MobileAirConditioning?.Description;
            ToolSupported = string.Join(", ", App.appPackagingResponse?.ApplicationList?.Select(a => a.title) ?? Enumerable.Empty<string>());
            setImage(vehicle?.ImageUrl);
            ModuleClickedCommand = new Command<string>(OnModuleClicked);
        }

        public string FullName { get; }
        public string Vin { get; }
        public string BodyStyle { get; }
        public string Engine { get; }
        public string Transmission { get; }
        public string DriveType { get; }
        public string AirConditioning { get; }
        public string ToolSupported { get; }

        public string Odometer
        {
            get => _odometer;
            set => SetProperty(ref _odometer, value);
        }

        public string VehicleImage
        {
            get => _vehicleImage;
            private set
            {
                SetProperty(ref _vehicleImage, value);
                OnPropertyChanged(nameof(HasImage));
            }
        }

        public bool HasImage => !string.IsNullOrEmpty(VehicleImage);

        /// <summary>
        /// The id of the tool whose results a module's button opens; none opens nothing.
        /// </summary>
        public string nextPage { get; set; }

        /// <summary>
        /// Takes a module's acronym.
        /// </summary>
        public ICommand ModuleClickedCommand { get; }

        public void setImage(string url)
        {
            VehicleImage = url;
        }

        private async void OnModuleClicked(string acronym)
        {
            var module = VirtualNetworkLocator.Instance.Module(acronym);
            if (module != null && !string.IsNullOrEmpty(nextPage))
                await Shell.Current.Navigation.PushAsync(new OnDemandResultsPage(module, true, nextPage));
        }
    }
}
