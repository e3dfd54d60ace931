/*
 * Drives sign-in. Dealers type an ID and password, and the identity provider's ID token is
 * exchanged for the app's service token. Aftermarket users sign in in the browser; the access
 * token gives a bundle token, then a profile, then the service token. On success the user is
 * stored in App.User, the user type is remembered or cleared in the settings, the vehicle network
 * locator is created, and the shell moves to the Vehicle ID route.
 */
using System.Windows.Input;
using Lanromex.DiagNow.Maui.Data.Enumerations;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Pages;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.Jalrenor.Data.Fma.Services;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Repositories;
using MetroLog;

namespace Lanromex.DiagNow.Maui.ViewModels
{
    /// <summary>
    /// Signs the user in: dealers with their user ID and password at the identity provider,
    /// aftermarket users in the browser at the aftermarket sign-in; either way the Zentanix token
    /// that follows lands in App.User.
    /// </summary>
    public class AuthenticationPageViewModel : BaseViewModel
    {
        private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(AuthenticationPageViewModel));

        /// <summary>
        /// How the app is known to the sign-in services.
        /// </summary>
        private const string ClientId = "DiagNow";
        /// <summary>
        /// Sent as the host ID of every token request, and as the app ID to the aftermarket
        /// sign-in, bundle and profile calls.
        /// </summary>
        private const string AppId = "DiagNow";
        /// <summary>
        /// The address the browser sign-in returns to when it is done.
        /// </summary>
        private const string CallbackUrl = "diagnow://authenticated";

        private bool _saveUserTypeSelection;

        public AuthenticationPageViewModel()
        {
            // The parameter is a UserType name such as DEALER, and Enum.Parse matches it
            // case-sensitively.
            LoginCommand = new Command<string>(async userType => await LoginAsync(Enum.Parse<UserType>(userType)));
            GoToUrlCommand = new Command<string>(async url => await Browser.OpenAsync(url));
        }

        public ICommand LoginCommand { get; }
        public ICommand GoToUrlCommand { get; }

        public string PrivacyPolicyUrl => "https://www.lanromex.example/privacy";
        public string DoNotSellMyInfoUrl => "https://www.lanromex.example/privacy/do-not-sell";

        /// <summary>
        /// The country an aftermarket user signs in from, by its English name.
        /// </summary>
        public string SelectedCountry { get; set; }

        public bool SaveUserTypeSelection
        {
            get => _saveUserTypeSelection;
            set => SetProperty(ref _saveUserTypeSelection, value);
        }

        /// <summary>
        /// With a remembered user type, its sign-in starts at once.
        /// </summary>
        public void ViewAppearing()
        {
            var remembered = App.UserSettings.RememberedUserType;
            // The settings hold UNKNOWN when no type was remembered, so the box is ticked only for
            // a remembered type.
            SaveUserTypeSelection = remembered != UserType.UNKNOWN;
            if (SaveUserTypeSelection)
                LoginCommand.Execute(remembered.ToString());
        }

        private async Task LoginAsync(UserType userType)
        {
            // Keeps a second tap, or the automatic sign-in from ViewAppearing, from starting
            // another sign-in while one runs.
            if (IsLoading)
                return;
            SetStatus(true);
            try
            {
                var repository = new AuthenticationRepository(ServiceSettings.AdfsUrl,
                    ServiceSettings.Zentanix("/authorization/token"), ServiceSettings.Zentanix("/authorization/entra"));
                var user = userType == UserType.DEALER ? await DealerLoginAsync(repository) : await AftermarketLoginAsync(repository);
                // Null means the user cancelled a prompt; the finally block still clears the busy
                // state.
                if (user == null)
                    return;

                App.User = user;
                // Unticking the box stores UNKNOWN, so the next visit does not sign in on its own.
                App.UserSettings.RememberedUserType = SaveUserTypeSelection ? userType : UserType.UNKNOWN;
                App.SaveUserSettings();
                VirtualNetworkLocator.Create();
                Log.Info($"User {user.UserId} signed in as {userType}");

                // The sign-in page is popped only when it is the topmost modal, so no other modal
                // page is closed.
                if (Shell.Current.Navigation.ModalStack.LastOrDefault() is AuthenticationPage)
                    await Shell.Current.Navigation.PopModalAsync();
                await Shell.Current.GoToAsync("//VehicleId");
            }
            catch (Exception ex)
            {
                Log.Error("Sign-in failed", ex);
                // An UnauthorizedAccessException, thrown directly or wrapped one level deep, shows
                // the invalid user name or password text. Any other error shows its own message.
                await Application.Current.MainPage.DisplayAlert(Translations.Error.Translate(),
                    ex is UnauthorizedAccessException || ex.InnerException is UnauthorizedAccessException ? Translations.InvalidUsernameOrPassword.Translate() : ex.Message,
                    Translations.OK.Translate());
            }
            finally
            {
                SetStatus(false);
            }
        }

        /// <summary>
        /// Asks for the dealer's user ID and password; null when either is cancelled.
        /// </summary>
        private async Task<UserInformation> DealerLoginAsync(AuthenticationRepository repository)
        {
            var page = Application.Current.MainPage;
            var userId = await page.DisplayPromptAsync(Translations.Login.Translate(), "User ID");
            // A cancelled prompt gives null, and an empty ID is refused too. The password is
            // checked for null only, so an empty password is still sent.
            if (string.IsNullOrEmpty(userId))
                return null;
            var password = await page.DisplayPromptAsync(Translations.Login.Translate(), "Password");
            if (password == null)
                return null;

            var identity = await repository.GetAdfsToken(new AdfsTokenRequest { ClientId = ClientId, UserName = userId, Password = password, Resource = ServiceSettings.ZentanixUrl });
            // The identity provider's ID token is exchanged for the service token, using the
            // device's country as the user's country.
            var token = await repository.GetAuthenticationToken(identity.IdToken, TokenRequest(userId, UserTypeType.DEALER, App.TwoLetterISOCountryCode));
            return NewUser(token, UserType.DEALER, userId);
        }

        /// <summary>
        /// Signs in at the aftermarket sign-in page in the browser, then swaps its token for the
        /// profile service's token and that for the Zentanix token.
        /// </summary>
        private async Task<UserInformation> AftermarketLoginAsync(AuthenticationRepository repository)
        {
            // The picked country's code, found by its English name. When nothing matches, as with
            // a null SelectedCountry, the device's country is used.
            var country = FmaCountry.Countries.FirstOrDefault(c => c.EnglishName == SelectedCountry)?.Code ?? App.TwoLetterISOCountryCode;
            var fma = new FmaLoginService(ServiceSettings.FmaUrl + "/authorize?ui_locales=" + App.TwoLetterISOLanguageCode,
                ServiceSettings.FmaUrl + "/token", CallbackUrl, ServiceSettings.MpsUrl);
            var access = await fma.AuthenticateAftermarketUser(ClientId, AppId);
            var cat = await fma.GetCatBundle(AppId, access.AccessToken);
            var profile = await fma.GetUserProfile(AppId, cat.CatToken);
            var userId = profile.identifier?.UserId;

            // The service token is requested with the bundle token, not with the first access
            // token.
            var token = await repository.GetAftermarketAuthenticationToken(cat.CatToken, TokenRequest(userId, UserTypeType.AFTERMARKET, country));
            var user = NewUser(token, UserType.AFTERMARKET, userId);
            // Replaces the token's account name. A missing first name leaves just the last name
            // after Trim, and if both are missing the name is empty.
            user.Name = $"{profile.name?.firstName} {profile.name?.lastName}".Trim();
            return user;
        }

        private static GetTokenRequestType TokenRequest(string userId, UserTypeType userType, string country) => new GetTokenRequestType
        {
            UserID = userId,
            HostID = AppId,
            LanguageCode = App.TwoLetterISOLanguageCode,
            CountryCode = country,
            UserType = userType,
        };

        /// <summary>
        /// The token's user ID wins over the one the sign-in gave, which is null for an aftermarket
        /// profile without an identifier. The country comes from the token and the language from
        /// the device.
        /// </summary>
        private static UserInformation NewUser(GetTokenResponseType token, UserType userType, string userId) => new UserInformation
        {
            UserId = token.userId ?? userId,
            Name = token.account,
            SecuredToken = token.securedToken,
            LanguageCode = App.TwoLetterISOLanguageCode,
            CountryCode = token.countryCode,
            UserType = userType,
        };
    }
}
