using Lanromex.DiagNow.Maui.Data.Models;

namespace Lanromex.DiagNow.Maui.ViewModels
{
    /// <summary>
    /// The connected dongle's info: the name the user gave it, its ID (its own name), firmware, and
    /// whether it is the favourite that connects on its own.
    /// </summary>
    public class DeviceInfoPageViewModel : BaseViewModel
    {
        private string _name;
        private string _id;
        private string _firmwareVersion;
        private bool _isDisplayingName;
        private bool _isFavorite;
        private bool _isFavoriteDisplayed;

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string ID
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        /// <summary>
        /// The name typed in the rename prompt; empty means the default ID.
        /// </summary>
        public string NewName { get; set; }

        public string FirmwareVersion
        {
            get => _firmwareVersion;
            set => SetProperty(ref _firmwareVersion, value);
        }

        public bool IsDisplayingName
        {
            get => _isDisplayingName;
            set => SetProperty(ref _isDisplayingName, value);
        }

        public bool IsFavorite
        {
            get => _isFavorite;
            set => SetProperty(ref _isFavorite, value);
        }

        public bool IsFavoriteDisplayed
        {
            get => _isFavoriteDisplayed;
            set => SetProperty(ref _isFavoriteDisplayed, value);
        }

        public string AutoConnect => "Auto-connect";

        /// <summary>
        /// Makes this dongle the favourite.
        /// </summary>
        public Task SaveCheck()
        {
            App.SetFavoriteVCM(new SavedVCM(ID, Name, true));
            IsFavorite = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Saves the new name, or the default ID when none was typed.
        /// </summary>
        public Task DisplayDeviceNameConfirmation()
        {
            var name = string.IsNullOrWhiteSpace(NewName) ? ID : NewName.Trim();
            App.SaveVCM(ID, name, IsFavorite);
            if (IsFavorite)
                App.SetFavoriteVCM(new SavedVCM(ID, name, true));
            Name = name;
            IsDisplayingName = !name.Contains(ID);
            return Task.CompletedTask;
        }
    }
}
