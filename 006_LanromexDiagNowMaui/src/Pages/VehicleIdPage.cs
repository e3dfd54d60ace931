/*
 * Provides a MAUI page for reading or entering a vehicle ID, bound to a view model resolved from
 * the app's service provider. The constructor publishes the page through a static field and
 * App.SetVehicleIdPage, so other code can call ReadAndDisplayVin.
 */
namespace Lanromex.DiagNow.Maui.Pages;

using Lanromex.DiagNow.Maui.ViewModels;
using Lanromex.DiagNow.Maui.Views;
using System.Linq;

public partial class VehicleIdPage : ContentPage {
    #region Fields
    /// <summary>
    /// Overwritten by every constructor call, so it holds the most recently created page.
    /// </summary>
    public static VehicleIdPage Instance;
    private readonly VehicleIdPageViewModel _viewModel;
    #endregion the fields

    #region Constructors
    public VehicleIdPage() {
        this.InitializeComponent();
        Instance = this;
        var app = (App)Application.Current;
        this._viewModel = (VehicleIdPageViewModel)app.GetService(typeof(VehicleIdPageViewModel), app.serviceProvider);
        this._viewModel.SetCanExecute();
        this.BindingContext = this._viewModel;
        App.SetVehicleIdPage(this);
    }

    #endregion the constructors

    #region Methods
    protected override void OnAppearing() {
        base.OnAppearing();
        var view = (ITitleView)Shell.GetTitleView(this); // -> update the title name
        view.Title = "Vehicle ID";
        // If the binding context has been cleared, the VIN is reset to empty before the same view
        // model is bound again.
        if (this.BindingContext == null) {
            this._viewModel.Vin = string.Empty;
            this.BindingContext = this._viewModel;
        }
        this._viewModel.OnViewAppearing();
    }

    internal async Task ReadAndDisplayVin() {
        if (this._viewModel != null) {
            if (this._viewModel.ReadVinCommand.CanExecute(null)) {
                // Execute runs on a thread-pool thread, so the caller's thread is not blocked
                // while it runs.
                await Task.Run(() => { this._viewModel.ReadVinCommand.Execute(null); });
            }
        }
    }

    private void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e) {
        // FirstOrDefault yields null when the selection is cleared, and that null is passed on
        // unchanged.
        var vehicle = (VehicleModel)e.CurrentSelection.FirstOrDefault();
        this._viewModel.GetPreviousVehicleDetails(vehicle);
    }
    #endregion the methods
}
