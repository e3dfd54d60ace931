/*
 * Flattens a loaded VehicleNetwork into a plain record of settable properties, which the Vehicle
 * ID page keeps in its list and stores as JSON in the preferences, so every field here round-trips
 * through that serialization.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.DiagNow.Maui.ViewModels
{
    /// <summary>
    /// A vehicle loaded before, as the Vehicle ID page lists it and shows its details.
    /// </summary>
    public class VehicleModel
    {
        public string Vin { get; set; }
        public int Year { get; set; }
        public string Model { get; set; }
        public string DisplayName { get; set; }
        public string BodyStyle { get; set; }
        public string Transmission { get; set; }
        public string Engine { get; set; }
        public string DriveType { get; set; }
        /// <summary>
        /// Kept so that a listed vehicle's picture can be rebuilt through VehicleImageCache without
        /// loading the vehicle again.
        /// </summary>
        public string ImageUrl { get; set; }

        public static VehicleModel From(VehicleNetwork vehicle)
        {
            // A vehicle without features or primary features gives null descriptions instead of
            // throwing.
            var features = vehicle.Features?.PrimaryFeatures;
            return new VehicleModel
            {
                Vin = vehicle.Vin,
                Year = vehicle.Year,
                Model = vehicle.Model,
                DisplayName = vehicle.DisplayName,
                BodyStyle = features?.BodyCabStyle?.Description,
                Transmission = features?.Transmission?.Description,
                Engine = features?.Engine?.Description,
                DriveType = features?.DriveType?.Description,
                ImageUrl = vehicle.ImageUrl,
            };
        }
    }
}
