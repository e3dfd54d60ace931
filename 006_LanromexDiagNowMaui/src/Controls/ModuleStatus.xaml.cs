/*
 * Shows the modules of the discovered vehicle as coloured buttons, grouped into one section per
 * physical network, and sets the odometer text on the bound view model. Both constructors bind the
 * view model and then call LoadModules. LoadModules reads VirtualNetworkLocator.Instance, converts
 * the odometer reading to the user's distance unit, clears mainGrid and hands each network that
 * has matching modules to AddModules. AddModules builds a section with a title, a wrapping grid of
 * buttons and a divider. Each button runs ModuleClickedCommand with the module acronym as its
 * parameter.
 */
using CommunityToolkit.Maui.Core;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Data.Zentanix.Services;
using Lanromex.DiagNow.Maui.Data.DisplayAndPlatform;
using Lanromex.DiagNow.Maui.Data.Enumerations;
using Lanromex.DiagNow.Maui.Extensions;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.DiagNow.Maui.ViewModels;
using Lanromex.DiagNow.Maui.Views;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Maui.Devices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Timers;
using Lanromex.DiagNow.Maui.Localizations;


namespace Lanromex.DiagNow.Maui.Controls;
public partial class ModuleStatus : StackLayout
{
	private readonly ModuleStatusViewModel _viewModel;
	public List<Button> ModuleButtons;
	public DisplayAndPlatform displayAndPlatform;
	public string Vin { get; private set; }

	/// <summary>
	/// InitializeComponent runs before LoadModules because LoadModules fills mainGrid, which it
	/// creates.
	/// </summary>
	public ModuleStatus(ModuleStatusViewModel model)
	{
		displayAndPlatform = App.displayAndPlatform;

		InitializeComponent();

		Vin = model.Vin;

		BindingContext = _viewModel = model;
		ModuleButtons = new List<Button>();
		LoadModules();

    }

	public void SetImage(string url)
	{
		_viewModel.setImage(url);
	}
    /// <summary>
    /// Same as the other constructor, but it also stores nextPage on the view model. When
    /// showVehicleData is false, it hides the vehicle image, name label, feature grid and first
    /// divider.
    /// </summary>
    public ModuleStatus(ModuleStatusViewModel model, bool showVehicleData, string nextPage = null)
	{		
        displayAndPlatform = App.displayAndPlatform;

		InitializeComponent();

		Vin = model.Vin;

        BindingContext = _viewModel = model;
		_viewModel.nextPage = nextPage;
        ModuleButtons = new List<Button>();
		LoadModules();

		if (showVehicleData == false)
		{
			vehicleImage.IsVisible = false;
			NameLabel.IsVisible = false;
			FeatureGrid.IsVisible = false;
			FirstDivider.IsVisible = false;
		}
    }

	/// <summary>
	/// Rebuilds every section from the network's current state. LoadModules clears mainGrid first,
	/// so calling this again does not duplicate sections.
	/// </summary>
	public void UpateModules()
	{       		 
		LoadModules();
    }

    private void LoadModules()
	{
        var network = VirtualNetworkLocator.Instance;

		// If the network is null or not yet discovered, nothing changes: the odometer text and any
		// existing buttons stay as they were.
		if (network != null && network.IsDiscovered)
		{
			// A reading of zero or below shows as unknown. Units are converted only when they
			// differ from the user setting. For example, 100 "km" with Miles selected goes through
			// KilometersToMiles and is shown with "mi". Any unit other than "km" or "mi" is shown
			// unchanged. The "N" format uses the current culture's group separator and decimal
			// digits.
			if (network.OdometerValue > 0)
			{
                var newMileage = network.OdometerValue;
                var newUnits = network.OdometerUnits;

                if ((App.UserSettings.Distance == UnitDistance.Miles) && (newUnits == "km"))
                {
                    newMileage = newMileage.KilometersToMiles();
                    newUnits = "mi";
                }
                else if ((App.UserSettings.Distance == UnitDistance.Kilometres) && (newUnits == "mi"))
                {
                    newMileage = newMileage.MilesToKilometers(); ;
                    newUnits = "km";
                }
                _viewModel.Odometer = newMileage.ToString("N", CultureInfo.CurrentCulture) + " " + newUnits;
            }
			else
			{
				_viewModel.Odometer = Lanromex.DiagNow.Maui.Resources.Localizations.Translations.Unknown.Translate();
			}

			// Network names are sorted with current-culture rules, so sections appear in
			// alphabetical order.
			var networkNames = network.VehicleInformation.PhysicalNetworks.Select(x => x.Name).ToArray();	
			var PcmModule = network.Module("PCM");
			Array.Sort(networkNames, StringComparer.CurrentCulture);

			mainGrid.Children.Clear();
			mainGrid.RowDefinitions.Clear();

			foreach (var bus in networkNames)
			{
				// A module is listed under this bus if the vehicle reports RdsService, or if the
				// module itself is equipped or responding.
				var modules = network.Modules.Where(
					(Module m) => m.PhysicalNetwork.Name == bus && (network.VehicleInformation.ResponseInfo.RdsService || m.Equipped || m.IsResponding)
				).ToArray();

				if (modules.Length > 0)
				{			
					// The index is the number of sections already shown, so each shown network
					// takes the next row of mainGrid, the one AddModules adds for it, even when an
					// earlier network was skipped for having no modules.
					AddModules(bus, modules, mainGrid.Children.Count);
				}
			}
        }
	}
	private void AddModules(string networkName, Module[] modules, int index)
	{
		// Within a section, buttons are ordered by acronym using current-culture comparison.
		Array.Sort(modules, delegate (Module x, Module y)
		{
			return string.Compare(x.Acronym, y.Acronym, StringComparison.CurrentCulture);
		});

		var feature_grid = new Grid()
		{
			RowDefinitions =
			{
				new RowDefinition(),
				new RowDefinition(),
                new RowDefinition()
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star)
            },
			HorizontalOptions = LayoutOptions.Fill
        };

        var title = new Design.Title3
        {
            Text = networkName,
            VerticalTextAlignment = TextAlignment.End,
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.Fill,
            FontAttributes = FontAttributes.Bold,
            Margin = new Thickness(5),
            Padding = new Thickness(0,10),
        };

        int column = 0;
        int row = 0;
        // Desktop devices get 8 button columns and other devices get 3. This count sets both the
        // column definitions and the button width.
        int cols = (Microsoft.Maui.Devices.DeviceInfo.Idiom == Microsoft.Maui.Devices.DeviceIdiom.Desktop) ? 8 : 3;

        var btn_grid = new Grid()
        {
            RowDefinitions =
            {
                new RowDefinition()
            },
			ColumnSpacing = 5,
			HorizontalOptions = LayoutOptions.Fill

        };
        for (int i = 0; i < cols; i++) 
        {
            btn_grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        }

        Grid.SetColumnSpan(title, 1);
        Grid.SetColumnSpan(btn_grid, 1);
        
        foreach (var module in modules)
        {
            // Each button's width is App.Width / (cols + 0.3). For example, with App.Width of 390
            // and 3 columns, each button is about 118 wide.
            var btn = new Design.SecondaryButton
            {
                Text = module.Acronym,
                Command = _viewModel.ModuleClickedCommand,
                CommandParameter = module.Acronym,
                BackgroundColor = module.Color(),
                TextColor = Color.FromArgb("#FFFFFF"),
				HorizontalOptions = LayoutOptions.Fill,
				Padding = new Thickness(0),
                HeightRequest = 48,
                WidthRequest = (App.Width / (cols + 0.3)), // for to give some space after last button
            };

			// Grid.Add takes the column before the row. With 3 columns, the fourth module lands in
			// column 0 of row 1.
			btn_grid.Add(btn, column++, row);

            // Once a row is full, a row definition is added and placement restarts at column 0.
            if (column >= cols)
			{
				btn_grid.AddRowDefinition(new RowDefinition(GridLength.Star));
                row++;
				column = 0;
            }
        }

		var divider = new Design.PrimaryDivider();
		HorizontalOptions = LayoutOptions.Fill;
		Grid.SetColumnSpan(divider, 1);

        // The title goes in section row 0, the buttons in row 1 and the divider in row 2.
        feature_grid.Add(title, 0, 0);
        feature_grid.Add(btn_grid, 0, 1);
        feature_grid.Add(divider, 0, 2);

		// Each call adds one row to mainGrid and places its section in the row given by index.
		mainGrid.RowDefinitions.Add(new RowDefinition(GridLength.Star));
        mainGrid.Add(feature_grid, 0, index);
    }
}
