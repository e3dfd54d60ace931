/*
 * A page for entering a VIN by hand. The Use VIN button writes the entry's text to the
 * VehicleIdPageViewModel taken from the app's services, and both buttons then close the page the
 * same way it was opened.
 */
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.ViewModels;

namespace Lanromex.DiagNow.Maui.Pages
{
    /// <summary>
    /// The VIN barcode scanner: what it reads (here, what is typed) goes to the Vehicle ID page's
    /// entry.
    /// </summary>
    public class ScannerPage : ContentPage
    {
        public ScannerPage()
        {
            Title = "Scan VIN";
            var code = new Entry { Placeholder = "VIN barcode" };
            var use = new PrimaryButton { Text = "Use VIN" };
            use.Clicked += async (s, e) =>
            {
                var app = (App)Application.Current;
                ((VehicleIdPageViewModel)app.GetService(typeof(VehicleIdPageViewModel), app.serviceProvider)).Vin = code.Text;
                // The VIN is written before the page closes, so the Vehicle ID view model already
                // holds it when navigation returns.
                await CloseAsync();
            };
            var cancel = new TertiaryButton { Text = "Cancel" };
            cancel.Clicked += async (s, e) => await CloseAsync();
            Content = new VerticalStackLayout { Padding = 20, Spacing = 10, Children = { new Title2 { Text = "Scan VIN" }, code, use, cancel } };
        }

        /// <summary>
        /// Pops the modal when this page sits on the modal stack; otherwise the shell pushed it,
        /// and ".." goes back one level.
        /// </summary>
        private async Task CloseAsync()
        {
            if (Navigation.ModalStack.Contains(this))
                await Navigation.PopModalAsync();
            else
                await Shell.Current.GoToAsync("..");
        }
    }
}
