/*
 * Shows the dongles found nearby as buttons and connects the one tapped. Each appearance of the
 * page, and each tap of "Search again", runs a scan in the view model and rebuilds the list from
 * its results, with the connected dongle first. A tap asks the view model to connect; on success
 * this modal page closes and the dongle's info page is pushed onto the shell's navigation.
 */
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.ViewModels;
using Lanromex.Jalrenor.Comms.Domain.Abstractions;

namespace Lanromex.DiagNow.Maui.Pages
{
    /// <summary>
    /// VCM Lite: lists the dongles found nearby; tapping one connects it and opens its info.
    /// </summary>
    public class DeviceManagerPage : ContentPage
    {
        private readonly DeviceManagerPageViewModel _viewModel = new DeviceManagerPageViewModel();
        private readonly VerticalStackLayout _list = new VerticalStackLayout { Spacing = 5 };

        /// <summary>
        /// Every caller passes autoConnect false: a dongle connects when it is tapped.
        /// </summary>
        public DeviceManagerPage(bool autoConnect)
        {
            Title = "VCM Lite";
            BindingContext = _viewModel;
            var status = new Body1();
            status.SetBinding(Label.TextProperty, nameof(DeviceManagerPageViewModel.Status));
            var close = new TertiaryButton { Text = "Close" };
            close.Clicked += async (s, e) => await Navigation.PopModalAsync();
            var rescan = new SecondaryButton { Text = "Search again" };
            rescan.Clicked += async (s, e) => await ScanAsync();
            Content = new VerticalStackLayout { Padding = 20, Spacing = 10, Children = { new Title2 { Text = "VCM Lite" }, _list, status, rescan, close } };
        }

        /// <summary>
        /// The scan runs on every appearance, so the list is refreshed whenever the page is shown
        /// again.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ScanAsync();
        }

        private async Task ScanAsync()
        {
            await _viewModel.ScanAsync();
            // The list is cleared only after the scan finishes, so the old buttons stay on screen
            // while it runs.
            _list.Children.Clear();
            if (_viewModel.ConnectedDevice != null)
                _list.Children.Add(DeviceButton(_viewModel.ConnectedDevice, "Connected: "));
            foreach (var device in _viewModel.Devices)
                _list.Children.Add(DeviceButton(device, ""));
        }

        private Button DeviceButton(VehicleCommunicationInterfaceBase device, string prefix)
        {
            var saved = App.GetSavedVCM(device.Name);
            // Shows the name the user saved for this dongle when there is one, else the device's
            // own name.
            var button = new PrimaryButton { Text = prefix + (string.IsNullOrEmpty(saved.Name) ? device.Name : saved.Name) };
            button.Clicked += async (s, e) => await OpenAsync(device);
            return button;
        }

        /// <summary>
        /// Connects the dongle, then this page gives way to the dongle's info page, which returns
        /// here when closed.
        /// </summary>
        private async Task OpenAsync(VehicleCommunicationInterfaceBase device)
        {
            var info = await _viewModel.ConnectAsync(device);
            // If the connection gives no info, the page stays open and the list is left as it was.
            if (info == null)
                return;
            // The modal is popped first because the info page goes onto the shell's stack, not the
            // modal stack.
            await Navigation.PopModalAsync();
            await Shell.Current.Navigation.PushAsync(new DeviceInfoPage(info, true));
        }
    }
}
