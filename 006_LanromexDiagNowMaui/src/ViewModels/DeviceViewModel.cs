namespace Lanromex.DiagNow.Maui.ViewModels
{
    /// <summary>
    /// A connected dongle as the device info page shows it: its own name and its firmware version.
    /// </summary>
    public class DeviceViewModel
    {
        public DeviceViewModel(string name, string firmware)
        {
            Name = name;
            Firmware = firmware;
        }

        public string Name { get; }
        public string Firmware { get; }
    }
}
