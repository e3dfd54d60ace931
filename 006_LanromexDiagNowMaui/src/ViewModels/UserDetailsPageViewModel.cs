using System.Windows.Input;

namespace Lanromex.DiagNow.Maui.ViewModels
{
    /// <summary>
    /// The account: who is signed in, and signing out.
    /// </summary>
    public class UserDetailsPageViewModel : BaseViewModel
    {
        public UserDetailsPageViewModel()
        {
            SignOutCommand = new Command(async () => await SignOutAsync());
        }

        public string UserId => App.User?.UserId;
        public string Name => App.User?.Name;
        public string UserType => App.User?.UserType.ToString();
        public ICommand SignOutCommand { get; }

        /// <summary>
        /// Forgets the user, and the user type remembered at the login, closes the vehicle's tabs
        /// and starts the app again at the login.
        /// </summary>
        private async Task SignOutAsync()
        {
            if (Shell.Current.Navigation.ModalStack.Count > 0)
                await Shell.Current.Navigation.PopModalAsync();
            App.User = null;
            VehicleIdPageViewModel.IsTabsEnabled = false;
            App.UserSettings.RememberedUserType = Data.Enumerations.UserType.UNKNOWN;
            App.SaveUserSettings();
            ((App)Application.Current).InitilizeApp();
        }
    }
}
