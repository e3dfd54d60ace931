/*
 * Code-behind for a page that shows one connected device's name, ID, firmware and favorite
 * (autoconnect) state, and lets the user rename it, mark it as favorite or disconnect. On
 * appearing it loads the device's saved record and copies it into the view model taken from
 * BindingContext. Dialogs go through LaunchAlert, which switches on an alert type and calls itself
 * to chain prompts, menus and confirmations, running a supplied task when the user confirms.
 * Leaving the page pops it from the navigation stack and then pushes DeviceManagerPage modally.
 */
using Lanromex.Jalrenor.Comms.Domain.Abstractions;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.ViewModels;
using MetroLog;
using Microsoft.IdentityModel.Tokens;

namespace Lanromex.DiagNow.Maui.Pages;

public partial class DeviceInfoPage : ContentPage
{
    private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(App));
    public DeviceViewModel _device;
    public SavedVCM _vcm;
    public bool _isFavoriteDisplayed;
    public bool _isSwitched;
    /// <summary>
    /// Read from BindingContext on each access; the `as` cast yields null if the context is not a
    /// DeviceInfoPageViewModel, and every handler below depends on it.
    /// </summary>
    private DeviceInfoPageViewModel _viewModel { get => base.BindingContext as DeviceInfoPageViewModel; }
    public string _result = String.Empty;
    /// <summary>
    /// isFavoriteDisplayed only decides whether the favorite toggle shows when the saved record is
    /// not already a favorite.
    /// </summary>
    public DeviceInfoPage(DeviceViewModel device, bool isFavoriteDisplayed)
    {
        this._isFavoriteDisplayed = isFavoriteDisplayed;
        _device = device;
        _isSwitched = false;
        InitializeComponent();

    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // The view model is filled only after a 500 ms pause, so bound controls keep their
        // previous values until then.
        await Task.Delay(500);
        _vcm = App.GetSavedVCM(_device.Name);
        // An empty saved name falls back to the device's own name, which also serves as its ID.
        _viewModel.Name = _vcm.Name.IsNullOrEmpty() ? _device.Name : _vcm.Name;
        _viewModel.ID = _device.Name;
        // True only for a custom name that does not contain the ID, e.g. saved "VCM-12 Truck" with
        // ID "VCM-12" gives false.
        _viewModel.IsDisplayingName = !_vcm.Name.IsNullOrEmpty() && !_vcm.Name.Contains(_device.Name);
        _viewModel.NewName = string.Empty;
        _viewModel.FirmwareVersion = _device.Firmware;
        _viewModel.IsFavorite = _vcm.IsFavorite;
        // A device that is already the favorite always has its toggle shown.
        if (_viewModel.IsFavorite)
        {
            _viewModel.IsFavoriteDisplayed = true;
        }
        else
        {
            _viewModel.IsFavoriteDisplayed = _isFavoriteDisplayed;
        }
    }

    private async void HandleDisconnect_Clicked(object sender, EventArgs e)
    {
        // This handler skips the autoconnect check that Disconnect makes and clears the connected
        // flag before disconnecting.
        App.IsConnected = false;
        await VirtualNetworkLocator.Device.Disconnect();
        await this.Close();
    }

    private async void HandleEditButton_Clicked(object sender, EventArgs e)
    {
        // A name equal to the ID means no custom name, so the rename prompt opens directly;
        // otherwise a menu offers renaming or going back to the ID.
        if (_viewModel.Name == _device.Name)
        {
            DisplayRenameDeviceConfirmation();
        }
        else
        {
            await this.LaunchAlert(AlertType.MENU, null, _viewModel.Name, null);
        }
    }

    /// <summary>
    /// Close button for upper-right corner to close the device info 
    /// page and navigate to the device manager page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void Close_Tapped(object sender, EventArgs e)
    {
        await this.Close();
    }



    /// <summary>
    /// Disconnect button for device info page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void HandleDisconnectButton_Clicked(object sender, EventArgs e)
    {
        // Disconnect runs only if the user answers Yes.
        await this.LaunchAlert(AlertType.ALERT_NO_YES, new Func<Task>(this.Disconnect), $"Are you sure you want to disconnect from {_viewModel.Name}?");
    }


    /// <summary>
    /// This method displays a confirmation dialog to rename a device. 
    /// The user can enter a new device name or choose to use the current device 
    /// name. Depending on the user's choice, the method performs different actions 
    /// such as displaying a device name confirmation dialog or showing an alert if 
    /// the entered name is the same as the current name.
    /// </summary>
    private async void DisplayRenameDeviceConfirmation()
    {
        // The entered text is checked in the PROMPT branch of LaunchAlert.
        await this.LaunchAlert(AlertType.PROMPT, null, $"Device Name: {_viewModel.Name}", "Change the name of device");

    }


    private async void OnCheckBoxCheckedChanged(object sender, ToggledEventArgs e)
    {
        bool isSwitchToggled = e.Value;

        if (isSwitchToggled)
        {
            // The `{ } favoriteId` pattern matches only a non-null ID; replacing a different
            // favorite needs confirmation, and No runs NoButtonCheck, which clears the toggle.
            if (App.GetFavoriteVCM().ID is { } favoriteId && favoriteId != _viewModel.ID)
            {
                await LaunchAlert(AlertType.ALERT_NO_YES, new Func<Task>(_viewModel.SaveCheck), "You already have a favorite device.",
                    "Would you like to change it to this one?", new Func<Task>(this.NoButtonCheck));
            }
            else
            {
                await _viewModel.SaveCheck();
            }
        }
        else
        {
            await this.NoButtonCheck();
        }
    }

    private async Task NoButtonCheck()
    {
        _viewModel.IsFavorite = false;
        // Stores this device's ID and current name with the favorite flag off.
        App.SetFavoriteVCM(new SavedVCM(_viewModel.ID, _viewModel.Name, false));
    }

    /// <summary>
    /// Disconnects the device unless Autoconnect is on, clearing
    /// the communication interface of the virtual network and
    /// setting the App.IsConnected flag to false.
    /// </summary>
    private async Task Disconnect()
    {
        // A favorite device autoconnects, so disconnecting is refused until the toggle is turned
        // off.
        if (_viewModel.IsFavorite)
        {
            await this.LaunchAlert(AlertType.ALERT_OK, null, "Autoconnect is on!", "Please turn off Autoconnect to disconnect device");
        }
        else
        {
            await VirtualNetworkLocator.Device.Disconnect();
            Log.Info("Disconnecting VCM");
            // The instance is checked for null before its communication interface is cleared.
            if (VirtualNetworkLocator.Instance is not null)
            {
                VirtualNetworkLocator.Instance.CommunicationInterface = null;
            }
            App.IsConnected = false;
            await this.Close();

        }
    }

    /// <summary>
    /// Closes the current page, navigates back to the previous page, and then pushes the DeviceManagerPage modally.
    /// </summary>
    private async Task Close()
    {
        // The pop must come first so DeviceManagerPage is pushed over the previous page rather
        // than over this one.
        await Application.Current.MainPage.Navigation.PopAsync();
        await Application.Current.MainPage.Navigation.PushModalAsync(new DeviceManagerPage(false));
    }


    /// <summary>
    /// task is invoked only by ACTION_SHEET and ALERT_NO_YES on "Yes", so callers pass null for the
    /// other types; noButtonTask is optional and used only by ALERT_NO_YES.
    /// </summary>
    private async Task LaunchAlert(AlertType type, Func<Task> task, string title, string message = null, Func<Task> noButtonTask = null)
    {
        var result = "";
        switch (type)
        {
            case AlertType.ACTION_SHEET:
                result = await this.DisplayActionSheet(title, "Cancel", null, "Yes", "No");
                if (result == "Yes")
                {
                    await task();
                }
                break;
            case AlertType.PROMPT:
                // DisplayPromptAsync returns null when cancelled, which matches neither branch
                // below, so nothing else happens.
                _viewModel.NewName = await this.DisplayPromptAsync(title, message);
                if (!string.IsNullOrWhiteSpace(_viewModel.NewName))
                {
                    // Typing the ID exactly opens the rename/use-default menu instead of saving it
                    // as a custom name.
                    if (_viewModel.NewName.Equals(_device.Name))
                    {
                        await this.LaunchAlert(AlertType.MENU, new Func<Task>(this._viewModel.DisplayDeviceNameConfirmation), $"Use the device ID: {_device.Name}?");
                    }
                    else if (_viewModel.NewName.Equals(_viewModel.Name))
                    {
                        await LaunchAlert(AlertType.ALERT_OK, null, $"Device already named {_viewModel.Name}", "Please enter new name for device.");
                    }
                    else if (!_viewModel.NewName.Equals(_viewModel.Name))
                    {
                        // A new, different name asks for confirmation and saves via
                        // DisplayDeviceNameConfirmation on Yes.
                        await this.LaunchAlert(AlertType.ALERT_NO_YES, new Func<Task>(this._viewModel.DisplayDeviceNameConfirmation), $"Save device name: {_viewModel.NewName}?");
                    }
                }
                else if (_viewModel.NewName is not null && _viewModel.NewName.Trim() == "")
                {
                    await LaunchAlert(AlertType.ALERT_OK, null, "No Text Found!", "Please enter new name for device.");
                }
                break;
            case AlertType.MENU:
                // Cancel or dismissal returns neither option, so neither branch runs.
                result = await this.DisplayActionSheet(title, "Cancel", null, "Rename Device", "Use Default ID");
                if (result == "Rename Device")
                {
                    DisplayRenameDeviceConfirmation();
                }
                if (result == "Use Default ID")
                {
                    // Reverting to the ID asks Yes/No in an action sheet before the name is saved.
                    await LaunchAlert(AlertType.ACTION_SHEET, new Func<Task>(this._viewModel.DisplayDeviceNameConfirmation), $"Use the device ID: {_device.Name}?");
                }
                break;
            case AlertType.ALERT_OK:
                await this.DisplayAlert(title, message, "OK");
                break;
            case AlertType.ALERT_NO_YES:
                // DisplayAlert returns true for the accept button, here "Yes".
                if (await this.DisplayAlert(title, message, "Yes", "No"))
                {
                    await task();
                }
                else
                {
                    if (noButtonTask is not null)
                    {
                        await noButtonTask();
                    }
                }
                break;
            default:
                break;
        }

    }
}
