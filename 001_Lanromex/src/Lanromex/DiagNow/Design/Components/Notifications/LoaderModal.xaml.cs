/*
 * Shows a modal page with a title, a description and a loader on a rounded, theme-coloured panel
 * at the bottom of the page. A button can cancel the caller's token source, and it exists only
 * when a token source is passed. The constructor stores the texts and builds the empty panel, and
 * OnAppearing fills it.
 */
using System.Threading;
using Lanromex.DiagNow.Design.Components.Buttons;
using Lanromex.DiagNow.Design.Components.Loaders;
using Lanromex.DiagNow.Design.Components.Text;

namespace Lanromex.DiagNow.Design.Components.Notifications
{
    public partial class LoaderModal : ContentPage
    {
        private readonly string _title;
        private readonly string _description;
        private readonly string _cancel;
        private readonly string _cancelling;
        private readonly string _icon;
        private Grid? _layout;
        private readonly CancellationTokenSource? _cancellationToken;
        private Button? _cancelButton;

        public LoaderModal(string title, string description, string? icon = null, string? cancel = null, string? cancelling = null, CancellationTokenSource? cancellationToken = null)
        {   
            _title = title;
            _description = description;
            _cancel = cancel;
            _cancelling = cancelling;
            _icon = icon;
            _cancellationToken = cancellationToken;

            InitializeComponent();
        }

        /// <summary>
        /// The page grid's star row pushes the bordered panel into the auto-height bottom row. The
        /// notice grid has 20-wide side columns, so content goes in column 1, and its star third
        /// row holds the loader.
        /// </summary>
        private void InitializeComponent()
        {
            var backgroundColor = Application.Current.RequestedTheme == AppTheme.Dark
                ? "PrimaryBlue_Dark"
                : "PrimaryBlue";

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

            fillerBorder.SetDynamicResource(BackgroundColorProperty, backgroundColor);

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
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Auto),
                },
                RowSpacing = 24,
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
        /// Children are added on the first appearance only, so a page shown again keeps one set of
        /// title, message and loader, and its cancel button as the user left it.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (_layout.Count > 0)
                return;

            // Add title
            _layout.Add(new Title3()
            {
                Text = _title,
                HorizontalTextAlignment = TextAlignment.Center,
            }, 1, 0);

            // Add message
            _layout.Add(new Body1()
            {
                Text = _description,
                HorizontalTextAlignment = TextAlignment.Center,
            }, 1, 1);

            var loader = new Loader()
            {
                Icon = _icon,
                HorizontalOptions = LayoutOptions.Center,
            };

            _layout.Add(loader, 1, 2);

            // With no token source there is nothing to cancel, so row 3 stays empty.
            if (_cancellationToken != null)
            {
                _cancelButton = new PrimaryButton()
                {
                    Text = _cancel,
                    Margin = new Thickness(5),
                    Command = new Command(() =>
                    {
                        // The button shows the cancelling text and is disabled before the token
                        // source is cancelled, so a second press can't repeat the cancel.
                        _cancelButton.Text = _cancelling;
                        _cancelButton.IsEnabled = false;
                        _cancellationToken.Cancel();
                    })
                };

                _layout.Add(_cancelButton, 1, 3);
            }
        }
    }
}
