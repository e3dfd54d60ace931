/*
 * Holds what the toolbox page binds to: the vehicle's name and VIN, each raising change
 * notification through SetProperty, and a fixed list of tools whose third value names the class a
 * ToolboxButton creates and runs.
 */
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;

namespace Lanromex.DiagNow.Maui.ViewModels
{
    /// <summary>
    /// The toolbox: the loaded vehicle and the app's tools; the page shows those the vehicle
    /// supports.
    /// </summary>
    public class ToolboxPageViewModel : BaseViewModel
    {
        private string _vehicleName;
        private string _vin;

        public string VehicleName
        {
            get => _vehicleName;
            set => SetProperty(ref _vehicleName, value);
        }

        public string Vin
        {
            get => _vin;
            set => SetProperty(ref _vin, value);
        }

        /// <summary>
        /// The list is built once per view model, and only the self-test title is translated, at
        /// construction, so a later language change does not retitle it.
        /// </summary>
        public IEnumerable<ToolInformation> Tools { get; } = new List<ToolInformation>
        {
            new ToolInformation("SELFTEST", Translations.SelfTest.Translate(), "Lanromex.DiagNow.Maui.Apps.SelfTest.SelfTestMainPage"),
            new ToolInformation("PATS", "Key Programming", "Lanromex.DiagNow.Maui.Apps.KeyProgramming.PATSPage"),
            new ToolInformation("ACC", "Adaptive Cruise Control Sensor Alignment", "Lanromex.Jalrenor.Diagnostics.Mobile.Apps.AdaptiveCruiseControlSensorAlignmentPage"),
        };
    }
}
