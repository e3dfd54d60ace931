/*
 * Collects an ID and key from the user, exchanges them together with a VIN for a key token, and
 * hands the token to a command the caller supplies. The VIN is fixed at construction, and the
 * token repository is taken from the VirtualNetworkLocator singleton at the same time.
 * LoginCompleted is a public field the caller sets before login runs. A progress page is pushed
 * while the request is outstanding.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Repositories;
using Lanromex.Jalrenor.Data.Zentanix.Services;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.DiagNow.Maui.Templates;
using Lanromex.DiagNow.Maui.ViewModels;
using System.Windows.Input;

namespace Lanromex.DiagNow.Maui.TemplatesViewModels;

public class NASTFLoginViewModel : BaseViewModel
{
    private string _id;
    private string _key;
    private readonly string _vin;
    private readonly IKeyTokenRepository keyTokenRepository;
    public ICommand LoginCompleted;

    public NASTFLoginViewModel(string vin)
    {
        _vin = vin;
        keyTokenRepository = VirtualNetworkLocator.Instance.KeyTokenRepository;
    }
    public string Id
    {
        get => _id;
        set
        {
            _id = value;
            OnPropertyChanged("Id");
        }
    }

    public string Key
    {
        get => _key;
        set
        {
            _key = value;
            OnPropertyChanged("Key");
        }
    }

    /// <summary>
    /// Each read builds a new Command wrapping Login.
    /// </summary>
    public ICommand LoginCommand => new Command(Login);

    public ICommand UserCanceled {  get; set; }

    /// <summary>
    /// An empty or null ID or key stops before any request, with the invalid-credentials alert. An
    /// empty or null token shows the same alert and pops the progress page. A token goes to
    /// LoginCompleted only if that field is set and CanExecute accepts the token, and on that path
    /// the progress page is left pushed.
    /// </summary>
    private async void Login()
    {
        if(string.IsNullOrEmpty(Id) || string.IsNullOrEmpty(Key))
        {
            await Application.Current.MainPage.DisplayAlert(Translations.Error.Translate(), Translations.InvalidUsernameOrPassword.Translate(), Translations.OK.Translate());
            return;
        }
        KeyTokenRequest request = new()
        {
            UserName = Id,
            Password = Key,
            VIN = _vin,
            LanguageCode = App.User.LanguageCode
        };

        ProgressViewModel progressViewModel = new()
        {
            Type = ProgressType.Automatic,
            Title = "Logging In...",
            Time = 3000
        };

        await Shell.Current.Navigation.PushAsync(new ProgressView(progressViewModel));

        var keyToken = await keyTokenRepository.RequestKeyToken(request, App.User.SecuredToken);


        if(string.IsNullOrEmpty(keyToken))
        {
            await Application.Current.MainPage.DisplayAlert(Translations.Error.Translate(), Translations.InvalidUsernameOrPassword.Translate(), Translations.OK.Translate());
            await Shell.Current.Navigation.PopAsync();
            return;
        }

        if (LoginCompleted != null && LoginCompleted.CanExecute(keyToken))
        {
            LoginCompleted.Execute(keyToken);
        }
    }
}
