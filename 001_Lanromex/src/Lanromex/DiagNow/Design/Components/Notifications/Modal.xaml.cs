/*
 * Defines the modal kinds and a modal page that shows an icon, a title, a message and an accept
 * button on a rounded panel tinted by kind and theme. A cancel button is added when cancel text is
 * given. The constructor turns the type and current theme into an icon file and a colour resource
 * key, then builds the empty panel, and OnAppearing fills it. Accept sets Result to true before
 * closing the page, while cancel closes it and leaves Result unchanged.
 */
using Lanromex.DiagNow.Design.Components.Buttons;
using Lanromex.DiagNow.Design.Components.Text;

namespace Lanromex.DiagNow.Design.Components.Notifications
{
    public enum ModalType
    {
        Default,
        Success,
        Warning,
        Error,
    }

    public partial class Modal : ContentPage
    {
        private readonly string _title;
        private readonly string _description;
        private readonly string _accept;
        private readonly string _cancel;
        private readonly string _icon;
        /// <summary>
        /// _color holds a resource key, not a colour value, and SetDynamicResource applies it to
        /// the panel border.
        /// </summary>
        private readonly string _color;
        private Grid? _layout;

        /// <summary>
        /// Result starts false, and only the accept command sets it to true.
        /// </summary>
        public bool Result { get; private set; }

        public Modal(string title, string description, string accept = "OK", string? cancel = default, ModalType type = ModalType.Default)
        {
            _title = title;
            _description = description;
            _accept = accept;
            _cancel = cancel;
            // The theme is read once here, so the chosen icon file and resource key stay fixed for
            // the life of this page.
            _icon = getIconSource(type);
            _color = getColor(type);

            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var pageLayout = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Auto),
                }
            };

            var fillerBorder = new Border()
            {
                StrokeThickness = 0,
                StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle()
                {
                    CornerRadius = new CornerRadius(10, 10, 0, 0),
                },
            };

            fillerBorder.SetDynamicResource(BackgroundColorProperty, _color);

            var fillerLayout = new Grid()
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                },
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Star)
                }
            };

            fillerBorder.Content = fillerLayout;

            var noticeLayout = new Grid()
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(20)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(20)),
                },
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                },
                Margin = new Thickness(0, 8, 0, 0),
                Padding = new Thickness(0, 0, 0, 24),
                Background = Application.Current.GetResource<Brush>("ModalBrush"),
            };

            _layout = noticeLayout;

            fillerLayout.Add(_layout, 0, 1);

            pageLayout.Add(fillerBorder, 0, 1);

            Content = pageLayout;
        }

        /// <summary>
        /// Children are added on every appearance, after clearing those of an earlier one, so a
        /// page shown again shows them once.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            _layout.Clear();

            // Add icon
            _layout.Add(new Image()
            {
                Source = _icon,
                Margin = 24,
                HeightRequest = 48,
                WidthRequest = 48,
                HorizontalOptions = LayoutOptions.Center,
            }, 1, 0);

            // Add title
            _layout.Add(new Title3()
            {
                Text = _title,
                Margin = new Thickness(0, 0, 0, 24),
                HorizontalTextAlignment = TextAlignment.Center,
            }, 1, 1);

            // Add message
            _layout.Add(new Body1()
            {
                Text = _description,
                Margin = new Thickness(0, 0, 0, 32),
                HorizontalTextAlignment = TextAlignment.Center,
            }, 1, 2);

            // A null or empty accept text falls back to "OK", matching the constructor's default.
            _layout.Add(new PrimaryButton()
            {
                HorizontalOptions = LayoutOptions.Fill,
                Text = !string.IsNullOrEmpty(_accept) ? _accept : "OK",
                Margin = new Thickness(0, 0, 0, 16),
                Command = new Command(() =>
                {
                    Result = true;
                    Navigation.PopModalAsync();
                }),
            }, 1, 3);

            // A null cancel text adds no cancel button and leaves row 4 empty, but an empty string
            // still adds one.
            if (_cancel != null)
            {
                _layout.Add(new SecondaryButton()
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    Text = _cancel,
                    Margin = new Thickness(0, 0, 0, 24),
                    Command = new Command(() =>
                    {
                        Navigation.PopModalAsync();
                    }),
                }, 1, 4);
            }
        }

        /// <summary>
        /// Success, Warning and Error each map to their own resource key, with a _Dark suffix in
        /// the dark theme. Default and any other value fall back to the primary blue key.
        /// </summary>
        private string getColor(ModalType type)
        {
            var theme = Application.Current.RequestedTheme;

            return type switch
            {
                ModalType.Success => theme == AppTheme.Dark ? "Success_Dark" : "Success",
                ModalType.Warning => theme == AppTheme.Dark ? "Warning_Dark" : "Warning",
                ModalType.Error => theme == AppTheme.Dark ? "Error_Dark" : "Error",
                _ => theme == AppTheme.Dark ? "PrimaryBlue_Dark" : "PrimaryBlue",
            };
        }

        /// <summary>
        /// Picks the icon file by type and theme in the same way, with the info icon for Default
        /// and any other value.
        /// </summary>
        private string getIconSource(ModalType type)
        {
            var theme = Application.Current.RequestedTheme;

            return type switch
            {
                ModalType.Success => theme == AppTheme.Dark ? "secondary_checkmark_dark.png" : "secondary_checkmark_light.png",
                ModalType.Warning => theme == AppTheme.Dark ? "secondary_warning_dark.png" : "secondary_warning_light.png",
                ModalType.Error => theme == AppTheme.Dark ? "secondary_error_dark.png" : "secondary_error_light.png",
                _ => theme == AppTheme.Dark ? "secondary_info_dark.png" : "secondary_info_light.png",
            };
        }
    }
}
