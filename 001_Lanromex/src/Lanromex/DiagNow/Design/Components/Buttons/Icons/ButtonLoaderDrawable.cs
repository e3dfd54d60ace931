/*
 * Draws an animated arc for a button loader inside a GraphicsView. On each draw it moves the arc's
 * start and end angles forward, then invalidates the view so another draw follows. The two angle
 * fields carry the animation from one draw to the next.
 */
namespace Lanromex.DiagNow.Design.Components.Buttons.Icons
{
    internal class ButtonLoaderDrawable : IDrawable
    {
        private readonly GraphicsView _view;
        private int _start = 90;
        private int _stop = 90;

        public ButtonLoaderDrawable(GraphicsView view)
        {
            _view = view;
        }

        public async void Draw(ICanvas canvas, RectF dirtyRect)
        {
            int strokeSize = 8;

            // Views shorter than 108 get a stroke of 3 instead of 8.
            if (_view.Height < 108)
            {
                strokeSize = 3;
            }

            canvas.StrokeSize = strokeSize;

            var theme = Application.Current.RequestedTheme;

            // Offset for the margins we're clipping the arc into
            float offsetX = (float)_view.WidthRequest - strokeSize;
            float offsetY = (float)_view.HeightRequest - strokeSize;

            // Offset the X and Y so that we're starting to the right and just slightly up
            float x = 1.5f;
            float y = 1.5f;

            canvas.StrokeLineCap = LineCap.Round;

            canvas.StrokeColor = theme == AppTheme.Dark
                    ? Color.FromArgb("#0275eb")
                    : Color.FromArgb("#0275eb");

            canvas.DrawArc(x, y, offsetX, offsetY, _start, _stop, true, false);

            await Task.Delay(10);

            // Both angles start at 90. While the end is above -35, each frame lowers the start by
            // 2 and the end by 6, so the arc grows (88 and 84 after the first frame); after that
            // the start drops by 6 and catches up.
            if (_stop > -35)
            {
                _start -= 2;
            }
            else
            {
                _start = _start - 6 > -270 ? _start - 6 : -270;
            }

            if (_stop > -230)
            {
                _stop -= 6;
            }
            else
            {
                _stop = _stop - 2 > -270 ? _stop - 2 : -270;
            }

            // Once both angles sit at the -270 floor, the cycle restarts from 90.
            if (_start <= -270 && _stop <= -270)
            {
                _start = 90;
                _stop = 90;
            }

            _view.Invalidate();
        }
    }
}
