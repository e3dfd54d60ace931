/*
 * Shows the loaded vehicle's name, VIN and main features, then each network's name with its
 * modules under it. The page rebuilds all of its content from the view model each time it appears,
 * so it shows the vehicle loaded at that moment. The labels hold plain text, not bindings.
 */
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.DiagNow.Maui.ViewModels;
using Lanromex.DiagNow.Maui.Views;

namespace Lanromex.DiagNow.Maui.Pages
{
    /// <summary>
    /// The Vehicle Info tab: the loaded vehicle and its modules.
    /// </summary>
    public class VehicleInfoPage : ContentPage
    {
        private readonly VehicleInfoPageViewModel _viewModel = new VehicleInfoPageViewModel();

        public VehicleInfoPage()
        {
            Title = "Vehicle Info";
            BindingContext = _viewModel;
            // The shared title view resource is used only when the app defines it, and the cast
            // expects a View.
            if (Application.Current?.Resources.TryGetValue("DefaultTitleView", out var titleView) == true)
                Shell.SetTitleView(this, (View)titleView);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // When the title view is an ITitleView, it shows this page's title.
            if (Shell.GetTitleView(this) is ITitleView titleView)
                titleView.Title = Title;
            _viewModel.Refresh();

            var content = new VerticalStackLayout { Padding = 20, Spacing = 5 };
            content.Add(new Title2 { Text = _viewModel.FullName });
            // Each caption is a localized resource string passed through Translate, which returns
            // it unchanged when it is not itself a key.
            content.Add(Row(Translations.Vin.Translate(), _viewModel.Vin));
            content.Add(Row(Translations.BodyStyle.Translate(), _viewModel.BodyStyle));
            content.Add(Row(Translations.Engine.Translate(), _viewModel.Engine));
            content.Add(Row(Translations.Transmission.Translate(), _viewModel.Transmission));
            content.Add(Row(Translations.DriveType.Translate(), _viewModel.DriveType));
            content.Add(Row(Translations.AirConditioning.Translate(), _viewModel.AirConditioning));
            foreach (var network in _viewModel.Networks)
            {
                content.Add(new Title3 { Text = network.Key });
                foreach (var module in network.Value)
                    content.Add(new Body1 { Text = module });
            }
            Content = new ScrollView { Content = content };
        }

        private static View Row(string caption, string value) =>
            new HorizontalStackLayout { Spacing = 10, Children = { new Body2 { Text = caption + ":" }, new Body1 { Text = value } } };
    }
}
