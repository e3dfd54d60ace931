using Lanromex.DiagNow.Maui.Helpers;

namespace Lanromex.DiagNow.Maui.ViewModels
{
    /// <summary>
    /// The loaded vehicle as the Vehicle Info tab shows it: its name, VIN and main features, and
    /// its modules by network.
    /// </summary>
    public class VehicleInfoPageViewModel : BaseViewModel
    {
        public string FullName { get; private set; }
        public string Vin { get; private set; }
        public string BodyStyle { get; private set; }
        public string Engine { get; private set; }
        public string Transmission { get; private set; }
        public string DriveType { get; private set; }
        public string AirConditioning { get; private set; }

        /// <summary>
        /// Each network's name with its modules ("PCM 0x7E0"), networks and modules sorted.
        /// </summary>
        public List<KeyValuePair<string, List<string>>> Networks { get; private set; } = new();

        /// <summary>
        /// Reads the vehicle of the current session.
        /// </summary>
        public void Refresh()
        {
            var network = VirtualNetworkLocator.Instance;
            var vehicle = network.VehicleInformation;
            var features = vehicle?.Features?.PrimaryFeatures;
            FullName = vehicle?.DisplayName;
            Vin = vehicle?.Vin;
            BodyStyle = features?.BodyCabStyle?.Description;
            Engine = features?.Engine?.Description;
            Transmission = features?.Transmission?.Description;
            DriveType = features?.DriveType?.Description;
            AirConditioning = features?.MobileAirConditioning?.Description;
            Networks = vehicle == null ? new() : network.Modules
                .GroupBy(m => m.PhysicalNetwork?.Name ?? "")
                .OrderBy(g => g.Key)
                .Select(g => new KeyValuePair<string, List<string>>(g.Key, g.OrderBy(m => m.Acronym).Select(m => $"{m.Acronym} 0x{m.Address:X3}").ToList()))
                .ToList();
            OnPropertyChanged(null);
        }
    }
}
