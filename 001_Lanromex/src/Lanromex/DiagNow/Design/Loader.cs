/*
 * Draws a circular loading spinner with an optional icon in its centre. Loader sizes itself from
 * the Size property. It builds a GraphicsView, whose LoaderDrawable paints a filled circle and a
 * blue arc, and places an Image over its middle. Each Draw call waits 10 ms, moves the arc's
 * angles and invalidates the view, so each frame schedules the next one. Changing Size rebuilds
 * all children, which also starts a new drawable from its first angles, while changing Icon only
 * swaps the image source.
 */
namespace Lanromex.DiagNow.Design
{
    public class Loader : AbsoluteLayout
    {
        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(
                "Icon",
                typeof(string),
                typeof(Loader),
                propertyChanged: IconPropertyChanged
            );

        public static readonly BindableProperty SizeProperty =
            BindableProperty.Create(
                "Size",
                typeof(LoaderSize),
                typeof(Loader),
                propertyChanged: SizePropertyChanged
            );

        Image _image;

        /// <summary>
        /// Recomputed on every read, so it always follows the current Size.
        /// </summary>
        double _size => GetSize();

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public LoaderSize Size
        {
            get => (LoaderSize)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        public Loader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears and rebuilds the children so it can run again on each Size change. The new Image
        /// takes the current Icon, so an icon set earlier survives the rebuild. The image fills the
        /// middle half of the square: size 64 gives bounds (16, 16, 32, 32).
        /// </summary>
        void InitializeComponent()
        {
            Children.Clear();

            HeightRequest = _size;
            WidthRequest = _size;

            BackgroundColor = Colors.Transparent;

            GraphicsView graphics = new()
            {
                HeightRequest = _size,
                WidthRequest = _size,
                BackgroundColor = Colors.Transparent,

            };

            graphics.Drawable = new LoaderDrawable(graphics);
            AbsoluteLayout.SetLayoutBounds(graphics, new Rect(0, 0, _size, _size));
            Children.Add(graphics);

            _image = new()
            {
                Source = Icon
            };

            AbsoluteLayout.SetLayoutBounds(_image, new Rect(_size / 4, _size / 4, _size / 2, _size / 2));
            Children.Add(_image);
        }




        /// <summary>
        /// Uses the _image created by the constructor and only updates its source, without
        /// rebuilding anything.
        /// </summary>
        public static void IconPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            Loader loader = (Loader)bindable;

            loader._image.Source = (string)newValue;
        }

        /// <summary>
        /// Maps the named sizes to pixel values, and any value not listed falls back to 108.
        /// </summary>
        double GetSize() 
        {
            switch (Size)
            {
                case LoaderSize.Large:
                    return 64;
                case LoaderSize.Small:
                    return 40;
                case LoaderSize.ExtraLarge:
                    return 88;
                case LoaderSize.ExtraSmall:
                    return 24;
                default:
                    return 108;
            }
        }

        public static void SizePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            Loader loader = (Loader)bindable;

            loader.InitializeComponent();
        }

        class LoaderDrawable : IDrawable
        {
            private readonly GraphicsView _view;
            /// <summary>
            /// Arc angles in degrees. Both start at 90 and move down to -270 before restarting, so
            /// the arc grows from a point and shrinks back to one.
            /// </summary>
            private int _start = 90;
            private int _stop = 90;

            public LoaderDrawable(GraphicsView view)
            {
                _view = view;
            }

            /// <summary>
            /// Each call paints one frame. After a 10 ms delay it updates the angles and calls
            /// Invalidate, which schedules the next Draw.
            /// </summary>
            public async void Draw(ICanvas canvas, RectF dirtyRect)
            {
                int strokeWidth = 8;

                // Views shorter than 108 get a thinner 3-unit stroke.
                if (_view.Height < 108)
                {
                    strokeWidth = 3;
                }

                canvas.StrokeSize = strokeWidth;

                LinearGradientPaint fillGradient;

                AppTheme theme = Application.Current.RequestedTheme;

                if (theme == AppTheme.Dark)
                {
                    fillGradient = new LinearGradientPaint
                    {
                        StartColor = Color.FromArgb("#212830"),
                        EndColor = Color.FromArgb("#1a1f26"),
                        StartPoint = new Point(0, 0),
                        EndPoint = new Point(0, 1)
                    };
                }
                else
                {
                    fillGradient = new LinearGradientPaint
                    {
                        StartColor = Color.FromArgb("#ffffff"),
                        EndColor = Color.FromArgb("#f4f4f4"),
                        StartPoint = new Point(0, 0),
                        EndPoint = new Point(0, 1)
                    };
                }

                // The circle is reduced by the stroke width. For example, size 108 with stroke 8
                // gives a 100 by 100 ellipse at (1.5, 1.5).
                float ellipseWidth = (float)_view.WidthRequest - strokeWidth;
                float ellipseHeight = (float)_view.HeightRequest - strokeWidth;

                float ellipseX = 1.5f;
                float ellipseY = 1.5f;

                RectF fillEllipseRect = new RectF(ellipseX, ellipseY, ellipseWidth, ellipseHeight);
                canvas.SetFillPaint(fillGradient, fillEllipseRect);
                canvas.FillEllipse(ellipseX, ellipseY, ellipseWidth, ellipseHeight);

                canvas.StrokeColor = theme == AppTheme.Dark ? Color.FromArgb("#1a1f26") : Color.FromArgb("#f4f4f4");
                canvas.DrawEllipse(ellipseX, ellipseY, ellipseWidth, ellipseHeight);

                canvas.StrokeLineCap = LineCap.Round;
                canvas.StrokeColor = theme == AppTheme.Dark ? Color.FromArgb("#0275eb") : Color.FromArgb("#0275eb");
                canvas.DrawArc(ellipseX, ellipseY, ellipseWidth, ellipseHeight, _start, _stop, true, false);

                await Task.Delay(10);

                // The start angle checks _stop before _stop moves. While _stop is above -35, the
                // start trails by 2 degrees per frame, then speeds up to 6, clamped at -270.
                // Starting from 90, _stop passes -35 after 21 frames (90 - 126 = -36), and by then
                // _start is at 48.
                if (_stop > -35)
                {
                    _start -= 2;
                }
                else
                {
                    _start = _start - 6 > -270 ? _start - 6 : -270;
                }

                // _stop moves 6 degrees per frame until it is at -230 or below, then slows to 2,
                // also clamped at -270.
                if (_stop > -230)
                {
                    _stop -= 6;
                }
                else
                {
                    _stop = _stop - 2 > -270 ? _stop - 2 : -270;
                }

                // Once both ends sit at -270 the arc has shrunk to nothing, and the cycle restarts
                // from 90.
                if (_start <= -270 && _stop <= -270)
                {
                    _start = 90;
                    _stop = 90;
                }

                _view.Invalidate();
            }
        }
    }
}
