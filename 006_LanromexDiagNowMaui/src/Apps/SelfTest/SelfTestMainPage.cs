using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.Apps.Contracts;
using Lanromex.DiagNow.Maui.Apps.SelfTest.ViewModels;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;

namespace Lanromex.DiagNow.Maui.Apps.SelfTest
{
    /// <summary>
    /// The Self Test tool, launched from the toolbox: the vehicle's modules coloured by their
    /// state (the view model discovers the vehicle and puts its ModuleStatus in the module stack);
    /// a module's button opens its results, the button below reads the continuous-memory codes of
    /// all modules, Exit leaves the tool.
    /// </summary>
    public class SelfTestMainPage : ContentPage, ITool
    {
        /// <summary>
        /// The tool's application in the vehicle's tool manifest.
        /// </summary>
        public const string APP_ID = "SELFTEST";

        private readonly SelfTestMainPageViewModel _viewModel = new SelfTestMainPageViewModel();

        public SelfTestMainPage(ToolInformation information)
        {
            Title = information?.Title ?? Translations.SelfTest.Translate();
            BindingContext = _viewModel;
            var moduleStack = new StackLayout();
            _viewModel.moduleStack = moduleStack;
            var loading = new Body1 { Text = Translations.DiscoveringVehicle.Translate() };
            loading.SetBinding(IsVisibleProperty, nameof(SelfTestMainPageViewModel.IsLoading));
            var runAll = new PrimaryButton { Text = Translations.RunAllCMDTC.Translate(), Command = _viewModel.RunAllCMDTCommand };
            var exit = new TertiaryButton { Text = Translations.Exit.Translate() };
            exit.Clicked += (sender, e) => _viewModel.Close();
            Content = new ScrollView { Content = new VerticalStackLayout { Padding = 10, Spacing = 10, Children = { loading, moduleStack, runAll, exit } } };
        }

        public void Run()
        {
            Shell.Current.Navigation.PushAsync(this);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.ViewAppearing();
        }

        protected override bool OnBackButtonPressed()
        {
            _viewModel.Close();
            return true;
        }
    }
}
