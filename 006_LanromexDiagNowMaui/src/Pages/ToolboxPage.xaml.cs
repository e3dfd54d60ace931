/*
 * Fills the Toolbox page with one button per tool that supports the connected vehicle. OnAppearing
 * sets the title, copies the vehicle's name and VIN into the view model, then calls AddTools.
 * AddTools rebuilds the buttons only when the vehicle id differs from the one cached in VehicleId.
 */
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.DiagNow.Maui.Controls;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.ViewModels;
using Lanromex.DiagNow.Maui.Views;

namespace Lanromex.DiagNow.Maui.Pages
{
    public partial class ToolboxPage
    {
        /// <summary>
        /// Id of the vehicle whose buttons are shown; it starts at 0 and lets AddTools skip
        /// rebuilding for the same vehicle.
        /// </summary>
        private int VehicleId;

        private ToolboxPageViewModel _viewModel => BindingContext as ToolboxPageViewModel;

        public ToolboxPage()
        {
            InitializeComponent();
        }
           
        protected override void OnAppearing()
        {
            base.OnAppearing();
            App.LandInToolsDisplayPageInToolboxTab = false;
            var pageTitleView = (ITitleView)Shell.GetTitleView(this);
            pageTitleView.Title = "Toolbox";

            var vn = VirtualNetworkLocator.Instance;
            if(vn != null && vn.VehicleInformation != null)
            {
                // Name and VIN are copied only when the VIN differs from the view model's.
                if(_viewModel == null || vn.VehicleInformation.Vin != _viewModel.Vin )
                {
                    _viewModel.VehicleName = vn.VehicleInformation.DisplayName;
                    _viewModel.Vin =  vn.VehicleInformation.Vin;
                }
                _viewModel.SetStatus(false);
                AddTools();
            }
        }

        public void AddTools()
        {
            var vn = VirtualNetwork.Instance;
            if(vn != null && vn.VehicleInformation != null)
            {
                // int.Parse throws FormatException if Id is not a whole number.
                var id = int.Parse(vn.VehicleInformation.Id);
                if(VehicleId != id)
                {
                    if(ToolBox.Children.Count() > 0)
                    {
                        // Clears the previous vehicle's buttons before new ones are added.
                        ToolBox.Children.Clear();
                    }

                    foreach (var item in _viewModel.Tools)
                    {
                        if(item.SupportedOnActiveVehicle())
                            ToolBox.Children.Add(new ToolboxButton(item));
                    }
                    VehicleId = id;
                }
            }
        }
    }
}
