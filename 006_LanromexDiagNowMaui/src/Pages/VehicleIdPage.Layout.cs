using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.ViewModels;
using Lanromex.DiagNow.Maui.Views.DesktopTitleViews;

namespace Lanromex.DiagNow.Maui.Pages
{
    public partial class VehicleIdPage : ContentPage
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
        [System.Diagnostics.CodeAnalysis.MemberNotNull("ReadVinButton")]
        [System.Diagnostics.CodeAnalysis.MemberNotNull("ScanVinButton")]
        private void InitializeComponent()
        {
            bool isPhone = DeviceInfo.Idiom == DeviceIdiom.Phone;

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);

            ReadVinButton = new SecondaryLoadingIconButton();
            ScanVinButton = new SecondaryLoadingIconButton();
            nameScope.RegisterName("ReadVinButton", ReadVinButton);
            if (ReadVinButton.StyleId == null)
                ReadVinButton.StyleId = "ReadVinButton";
            nameScope.RegisterName("ScanVinButton", ScanVinButton);
            if (ScanVinButton.StyleId == null)
                ScanVinButton.StyleId = "ScanVinButton";

            // Page
            this.SetAppTheme<object>(BackgroundColorProperty, FindResource("Surface"), FindResource("Surface_Dark"));
            SetValue(Shell.TitleViewProperty, FindResource("DefaultTitleView"));
            Shell.SetNavBarIsVisible(this, true);
            Shell.SetNavBarHasShadow(this, true);
            SetBinding(TitleProperty, Translate("VehId"));
            HideSoftInputOnTapped = true;
            BindingContext = new VehicleIdPageViewModel();

            // Main grid
            var mainGrid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection(
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Auto)),
                ColumnDefinitions = Columns(isPhone ? "*,*,*" : "auto, *, auto, .7*, auto, 90"),
                RowSpacing = 10d,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0d),
                Padding = new Thickness(10d, 20d),
            };

            var titleView = new DesktopDefaultTitleView();
            titleView.SetBinding(DesktopDefaultTitleView.TextProperty, Translate("VehId"));
            Grid.SetColumnSpan(titleView, isPhone ? 3 : 5);
            mainGrid.Children.Add(titleView);

            // Manual VIN entry
            var vinInput = new StandardInput();
            Grid.SetRow(vinInput, 1);
            Grid.SetColumn(vinInput, isPhone ? 0 : 1);
            Grid.SetColumnSpan(vinInput, isPhone ? 3 : 4);
            vinInput.SetBinding(StandardInput.TitleProperty, Translate("VehIdNum"));
            vinInput.SetBinding(StandardInput.DescriptionProperty, Translate("ManualMsg"));
            vinInput.Margin = isPhone ? new Thickness(10d, 0d, 10d, 0d) : new Thickness(10d, 0d, 20d, 0d);
            vinInput.SetBinding(StandardInput.InputTypeProperty, "InputType");
            vinInput.SetBinding(StandardInput.TextProperty, "Vin", BindingMode.TwoWay);
            vinInput.SetBinding(StandardInput.ErrorTextProperty, "Error");
            vinInput.SetBinding(StandardInput.ErrorDescriptionProperty, "ErrorDescription");
            vinInput.SetBinding(StandardInput.PlaceholderProperty, Translate("ManualVIN"));
            vinInput.VerticalOptions = LayoutOptions.Start;
            mainGrid.Children.Add(vinInput);

            // Read VIN from the vehicle
            var readVinStack = new VerticalStackLayout
            {
                Margin = new Thickness(10d),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            Grid.SetColumn(readVinStack, 0);
            Grid.SetRow(readVinStack, isPhone ? 3 : 1);

            ReadVinButton.SetAppTheme<ImageSource>(SecondaryLoadingIconButton.SourceProperty, "vehicle_data_light.png", "vehicle_data_dark.png");
            ReadVinButton.SetValue(SecondaryLoadingIconButton.SizeProperty, ButtonSize.Large);
            ReadVinButton.HorizontalOptions = LayoutOptions.Center;
            ReadVinButton.SetBinding(SecondaryLoadingIconButton.LoadingProperty, "IsReadingVin");
            ReadVinButton.SetBinding(SecondaryLoadingIconButton.CommandProperty, "ReadVinCommand");
            ReadVinButton.Margin = new Thickness(5d);
            readVinStack.Children.Add(ReadVinButton);

            var readVinCaption = new Caption
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0d),
            };
            readVinCaption.SetBinding(Label.TextProperty, Translate("ReadVin"));
            readVinStack.Children.Add(readVinCaption);
            mainGrid.Children.Add(readVinStack);

            // Go
            var goStack = new VerticalStackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            Grid.SetColumn(goStack, isPhone ? 1 : 5);
            Grid.SetRow(goStack, 3);

            var goButton = new PrimaryIconButton();
            goButton.SetAppTheme<ImageSource>(ImageButton.SourceProperty, "navigation_go_light.png", "navigation_go_dark.png");
            goButton.SetValue(PrimaryIconButton.SizeProperty, ButtonSize.Large);
            goButton.HorizontalOptions = isPhone ? LayoutOptions.Center : LayoutOptions.End;
            goButton.VerticalOptions = isPhone ? LayoutOptions.End : LayoutOptions.Center;
            goButton.SetBinding(ImageButton.CommandProperty, "GoCommand");
            goButton.SetBinding(IsEnabledProperty, "CanExecute");
            goStack.Children.Add(goButton);

            var goLabel = new Body2 { HorizontalTextAlignment = TextAlignment.Center };
            goLabel.SetBinding(Label.TextProperty, Translate("Go"));
            goStack.Children.Add(goLabel);
            mainGrid.Children.Add(goStack);

            // Scan VIN barcode
            var scanVinStack = new VerticalStackLayout
            {
                Margin = new Thickness(10d),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = true,
            };
            Grid.SetColumn(scanVinStack, isPhone ? 2 : 6);
            Grid.SetRow(scanVinStack, isPhone ? 3 : 1);

            ScanVinButton.SetAppTheme<ImageSource>(SecondaryLoadingIconButton.SourceProperty, "barcode_light.png", "barcode_dark.png");
            ScanVinButton.SetValue(SecondaryLoadingIconButton.SizeProperty, ButtonSize.Large);
            ScanVinButton.HorizontalOptions = LayoutOptions.Center;
            ScanVinButton.SetBinding(SecondaryLoadingIconButton.LoadingProperty, "IsScanningVin");
            ScanVinButton.SetBinding(SecondaryLoadingIconButton.CommandProperty, "ScanVinCommand");
            ScanVinButton.Margin = new Thickness(5d);
            scanVinStack.Children.Add(ScanVinButton);

            var scanVinCaption = new Caption
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0d),
            };
            scanVinCaption.SetBinding(Label.TextProperty, Translate("ScanVIN"));
            scanVinStack.Children.Add(scanVinCaption);
            mainGrid.Children.Add(scanVinStack);

            // Previous VINs
            var previousVinGrid = new Grid
            {
                Margin = new Thickness(0d),
                Padding = new Thickness(0d),
                RowDefinitions = new RowDefinitionCollection(
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Star)),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Star)),
            };
            Grid.SetRow(previousVinGrid, 2);
            Grid.SetColumnSpan(previousVinGrid, isPhone ? 3 : 6);
            Grid.SetColumn(previousVinGrid, 0);
            previousVinGrid.SetAppTheme<object>(BackgroundColorProperty, FindResource("LightGray"), FindResource("LightGray_Dark"));

            var previousVinHeader = new HorizontalStackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            Grid.SetRow(previousVinHeader, 0);
            previousVinHeader.SetAppTheme<object>(BackgroundColorProperty, FindResource("Surface"), FindResource("Surface_Dark"));

            var previousVinTitle = new Title4 { FontAttributes = FontAttributes.Bold };
            previousVinTitle.SetBinding(Label.TextProperty, Translate("PreviousVin"));
            previousVinHeader.Children.Add(previousVinTitle);
            previousVinGrid.Children.Add(previousVinHeader);

            var columnHeaderGrid = new Grid
            {
                ColumnDefinitions = Columns(isPhone ? "210, *, *" : "300, *, *"),
                Padding = new Thickness(10d, 5d),
            };
            Grid.SetRow(columnHeaderGrid, 1);
            columnHeaderGrid.SetAppTheme<object>(BackgroundColorProperty, FindResource("LightGray"), FindResource("LightGray_Dark"));

            var vinHeader = new Subtitle { FontAttributes = FontAttributes.Bold };
            vinHeader.SetBinding(Label.TextProperty, Translate("Vin"));
            Grid.SetColumn(vinHeader, 0);
            columnHeaderGrid.Children.Add(vinHeader);

            var yearHeader = new Subtitle { FontAttributes = FontAttributes.Bold };
            yearHeader.SetBinding(Label.TextProperty, Translate("Year"));
            Grid.SetColumn(yearHeader, 1);
            columnHeaderGrid.Children.Add(yearHeader);

            var modelHeader = new Subtitle { FontAttributes = FontAttributes.Bold };
            modelHeader.SetBinding(Label.TextProperty, Translate("Model"));
            Grid.SetColumn(modelHeader, 2);
            columnHeaderGrid.Children.Add(modelHeader);
            previousVinGrid.Children.Add(columnHeaderGrid);

            var vehicleList = new CollectionView { SelectionMode = SelectionMode.Single };
            vehicleList.SetBinding(ItemsView.ItemsSourceProperty, "VehicleList");
            Grid.SetRow(vehicleList, 2);
            vehicleList.SetAppTheme<object>(BackgroundColorProperty, FindResource("SurfaceHighlight"), FindResource("SurfaceHighlight_Dark"));
            vehicleList.SelectionChanged += OnCollectionViewSelectionChanged;

            var vehicleTemplate = new DataTemplate();
            var vehicleTemplateLoader = new VehicleTemplateLoader
            {
                parentValues = new object[] { vehicleTemplate, vehicleList, previousVinGrid, mainGrid, this },
                root = this,
            };
            vehicleTemplate.LoadTemplate = vehicleTemplateLoader.LoadDataTemplate;
            vehicleList.ItemTemplate = vehicleTemplate;
            previousVinGrid.Children.Add(vehicleList);
            mainGrid.Children.Add(previousVinGrid);

            // Selected vehicle details
            var vehicleDetailsGrid = new Grid
            {
                RowDefinitions = Rows(isPhone ? "auto,auto, auto,auto, auto" : "*"),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star)),
                Padding = new Thickness(5d),
            };
            Grid.SetRow(vehicleDetailsGrid, 3);
            Grid.SetColumn(vehicleDetailsGrid, 0);
            Grid.SetColumnSpan(vehicleDetailsGrid, 5);
            vehicleDetailsGrid.SetBinding(IsVisibleProperty, "IsVehicleDetailsVisible");
            vehicleDetailsGrid.SetAppTheme<object>(BackgroundColorProperty, FindResource("Surface"), FindResource("Surface_Dark"));

            var vehicleImage = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 160d,
            };
            Grid.SetColumn(vehicleImage, 0);
            Grid.SetColumnSpan(vehicleImage, 1);
            Grid.SetRow(vehicleImage, 0);
            vehicleImage.SetBinding(Image.SourceProperty, "VehicleImage");
            vehicleImage.SetBinding(IsVisibleProperty, "HasImage");
            vehicleImage.SetAppTheme<object>(BackgroundColorProperty, FindResource("Surface"), FindResource("Surface_Dark"));
            vehicleDetailsGrid.Children.Add(vehicleImage);

            var detailsGrid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection(
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star)),
                Padding = new Thickness(5d),
                ColumnSpacing = 5d,
                RowSpacing = 5d,
                VerticalOptions = LayoutOptions.Center,
            };
            Grid.SetColumnSpan(detailsGrid, 1);
            Grid.SetRow(detailsGrid, 0);
            Grid.SetColumn(detailsGrid, 1);

            var displayNameLabel = DetailLabel(0, 0, null);
            displayNameLabel.SetBinding(Label.TextProperty, "SelectedVehicle.DisplayName");
            detailsGrid.Children.Add(displayNameLabel);

            var vinLabel = DetailLabel(0, 1, LineBreakMode.HeadTruncation);
            vinLabel.SetBinding(Label.TextProperty, "SelectedVehicle.Vin");
            detailsGrid.Children.Add(vinLabel);

            var bodyStyleCaption = DetailLabel(1, 0, null);
            bodyStyleCaption.SetBinding(Label.TextProperty, Translate("BodyStyle"));
            detailsGrid.Children.Add(bodyStyleCaption);

            var bodyStyleLabel = DetailLabel(1, 1, LineBreakMode.TailTruncation);
            bodyStyleLabel.SetBinding(Label.TextProperty, "SelectedVehicle.BodyStyle");
            detailsGrid.Children.Add(bodyStyleLabel);

            var transmissionCaption = DetailLabel(2, 0, null);
            transmissionCaption.SetBinding(Label.TextProperty, Translate("Transmission"));
            detailsGrid.Children.Add(transmissionCaption);

            var transmissionLabel = DetailLabel(2, 1, LineBreakMode.TailTruncation);
            transmissionLabel.SetBinding(Label.TextProperty, "SelectedVehicle.Transmission");
            detailsGrid.Children.Add(transmissionLabel);

            var engineCaption = DetailLabel(3, 0, null);
            engineCaption.SetBinding(Label.TextProperty, Translate("Engine"));
            detailsGrid.Children.Add(engineCaption);

            var engineLabel = DetailLabel(3, 1, LineBreakMode.TailTruncation);
            engineLabel.SetBinding(Label.TextProperty, "SelectedVehicle.Engine");
            detailsGrid.Children.Add(engineLabel);

            var driveTypeCaption = DetailLabel(4, 0, null);
            driveTypeCaption.SetBinding(Label.TextProperty, Translate("DriveType"));
            detailsGrid.Children.Add(driveTypeCaption);

            var driveTypeLabel = DetailLabel(4, 1, LineBreakMode.TailTruncation);
            driveTypeLabel.SetBinding(Label.TextProperty, "SelectedVehicle.DriveType");
            detailsGrid.Children.Add(driveTypeLabel);

            vehicleDetailsGrid.Children.Add(detailsGrid);
            mainGrid.Children.Add(vehicleDetailsGrid);

            Content = mainGrid;
        }

        private static Subtitle DetailLabel(int row, int column, LineBreakMode? lineBreakMode)
        {
            var label = new Subtitle { Margin = new Thickness(0d) };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, column);
            if (lineBreakMode.HasValue)
                label.LineBreakMode = lineBreakMode.Value;
            return label;
        }

        private static BindingBase Translate(string key)
        {
            return ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        private static ColumnDefinitionCollection Columns(string definitions)
        {
            return (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString(definitions);
        }

        private static RowDefinitionCollection Rows(string definitions)
        {
            return (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString(definitions);
        }

        private static object FindResource(string key)
        {
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
                return value;
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
