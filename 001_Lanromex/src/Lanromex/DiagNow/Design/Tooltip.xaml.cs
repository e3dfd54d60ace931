/*
 * Shows a text bubble on its own page, placed near a given element. The bubble first sits 15 units
 * above the element's position in the window. Once the frame gets a real size it is moved once to
 * fit the window. Any tap on the page pops it from the modal stack without animation.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using Lanromex.DiagNow.Shared;
using Microsoft.Maui.Graphics;
using Lanromex.DiagNow.Design.Extensions;

namespace Lanromex.DiagNow.Design
{
    public class Tooltip : ContentPage
    {
        readonly VisualElement _element;
        readonly Frame _frame;
        Point _position;
        bool _repositioned = false;

        public Tooltip(VisualElement element, string text)
        {
            this._element = element;
            ControlTemplate = null;
            this._position = element.GetLocationInWindow();
            _position.Y -= 15;
            AbsoluteLayout absoluteLayout = new AbsoluteLayout();

            Grid grid = new Grid();
            _frame = new TooltipFrame(this)
            {
                BackgroundColor = Application.Current.RequestedTheme == AppTheme.Light ? Application.Current.GetResource<Color>("SurfaceHighlight") : Application.Current.GetResource<Color>("SurfaceHighlight_Dark"),
                Padding = new Thickness(10, 8),
                Content = grid
            };

            grid.Add(
                new Body2() { Text = text, MaximumWidthRequest = Application.Current.MainPage.Window.Width - 40 }, 0, 0);

            AbsoluteLayout.SetLayoutBounds(_frame, new Rect(this._position.X, _position.Y, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            absoluteLayout.Add(_frame);

            var tapToHide = new TapGestureRecognizer();
            tapToHide.Tapped += (s, e) => { Navigation.PopModalAsync(false); };
            absoluteLayout.GestureRecognizers.Add(tapToHide);

            Content = absoluteLayout;
        }

        /// <summary>
        /// Runs once, on the first real size, through the frame's OnSizeAllocated. It shifts the
        /// bubble up by its height minus 46, so a bubble 80 tall moves up 34. Without
        /// _repositioned, each later layout pass would shift it again, because the shifts
        /// accumulate on _position.
        /// </summary>
        void OnFrameSizeAllocated(double width, double height)
        {
            if (width > 0 && height > 0 && !_repositioned)
            {
                _repositioned = true;
                double screenWidth = Application.Current.MainPage.Window.Width;
                double screenHeight = Application.Current.MainPage.Window.Height;
                _position.Y -= (height - 46);

                // Keeps the right edge 10 inside the window: with a window width of 400, X of 350
                // and bubble width of 120, X becomes 270.
                if (_position.X + width > screenWidth - 10)
                    _position.X = screenWidth - width - 10;

                // A bubble reaching more than 20 past the middle of the screen is flipped above
                // the element, moved up by the element's height, its own height and 10.
                if (_position.Y + height > (screenHeight / 2) + 20)
                {
                    _position.Y = _position.Y - _element.Height - height - 10;
                }
                AbsoluteLayout.SetLayoutBounds(_frame, new Rect(_position.X, _position.Y, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            }
        }

        protected override void OnHandlerChanged()
        {
            base.OnHandlerChanged();
            if (Handler != null)
            {
                _ = Handler.PlatformView;
            }
        }

        /// <summary>
        /// Exists only to report its allocated size back to the owning tooltip.
        /// </summary>
        class TooltipFrame : Frame
        {
            readonly Tooltip _parent;
            public TooltipFrame(Tooltip parent)
            {
                _parent = parent;
                BorderColor = Application.Current.RequestedTheme == AppTheme.Light ? Application.Current.GetResource<Color>("Divider") : Application.Current.GetResource<Color>("Divider_Dark");
            }

            protected override void OnSizeAllocated(double width, double height)
            {
                base.OnSizeAllocated(width, height);
                _parent.OnFrameSizeAllocated(width, height);
            }
        }
    }
}
