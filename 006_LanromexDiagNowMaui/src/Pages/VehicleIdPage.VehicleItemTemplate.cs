/*
 * Builds in code the DataTemplate for one row of the Vehicle ID page's vehicle list. Each row is a
 * full-width grid holding the item's Vin, Year and Model, bound by name, over a divider. The
 * grid's background follows the light or dark theme and changes when the row is selected. Each
 * call of the factory builds new controls, so every item gets its own.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;

using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.ViewModels;

namespace Lanromex.DiagNow.Maui.Pages;

public partial class VehicleIdPage : ContentPage
{
    public VehicleIdPage(MainViewModel viewModel) : this()
    {
    }

    private static DataTemplate VehicleItemTemplate => new DataTemplate(CreateVehicleItem);

    private static Grid CreateVehicleItem()
    {
        // Read for each row: a phone gets a 210-wide VIN column and other idioms get 300, while
        // year and model share what is left.
        bool isPhone = DeviceInfo.Idiom == DeviceIdiom.Phone;

        var itemGrid = new Grid
        {
            Margin = new Thickness(10, 0),
            Padding = new Thickness(0),
            ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Star))
        };
        // The unselected background switches between the two resource colors as the app theme
        // changes.
        itemGrid.SetAppThemeColor(VisualElement.BackgroundColorProperty, ResourceColor("SurfaceHighlight"), ResourceColor("SurfaceHighlight_Dark"));

        // The group is named CommonStates and has a Selected state, so the list's selection
        // applies the Surface background. Normal has no setters, so it returns to the highlight
        // color.
        var commonStates = new VisualStateGroup { Name = "CommonStates" };
        commonStates.States.Add(new VisualState { Name = "Normal" });
        var selectedState = new VisualState { Name = "Selected" };
        // This color is looked up once, by the theme requested when the row is built.
        selectedState.Setters.Add(new Setter
        {
            Property = VisualElement.BackgroundColorProperty,
            Value = ThemeColor("Surface", "Surface_Dark")
        });
        commonStates.States.Add(selectedState);
        VisualStateManager.GetVisualStateGroups(itemGrid).Add(commonStates);

        var contentGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(new GridLength(isPhone ? 210 : 300)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)),
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto))
        };

        var vinLabel = new Body1
        {
            LineBreakMode = LineBreakMode.NoWrap,
            Padding = new Thickness(10, 0, 0, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        vinLabel.SetBinding(Label.TextProperty, "Vin");
        contentGrid.Add(vinLabel, 0, 0);

        var yearLabel = new Body1
        {
            LineBreakMode = LineBreakMode.NoWrap,
            Padding = new Thickness(10, 0, 0, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        yearLabel.SetBinding(Label.TextProperty, "Year");
        contentGrid.Add(yearLabel, 1, 0);

        var modelLabel = new Body1
        {
            LineBreakMode = LineBreakMode.WordWrap,
            Padding = new Thickness(0, 0, 0, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        modelLabel.SetBinding(Label.TextProperty, "Model");
        contentGrid.Add(modelLabel, 2, 0);

        var divider = new PrimaryDivider();
        Grid.SetColumnSpan(divider, 4);
        contentGrid.Add(divider, 0, 1);

        itemGrid.Add(contentGrid);
        return itemGrid;
    }

    private static Color ThemeColor(string lightKey, string darkKey) =>
        Application.Current?.RequestedTheme == AppTheme.Dark ? ResourceColor(darkKey) : ResourceColor(lightKey);

    /// <summary>
    /// Null when there is no current application, no resource under key, or the resource is not a
    /// Color.
    /// </summary>
    private static Color ResourceColor(string key) =>
        Application.Current?.Resources.TryGetValue(key, out var value) == true ? value as Color : null;
}
