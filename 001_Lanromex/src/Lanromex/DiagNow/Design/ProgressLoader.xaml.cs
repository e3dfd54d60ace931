/*
 * Draws a circular progress ring whose fixed diameter is picked from Size. Changing Size rebuilds
 * the whole content: a new graphics view sized to the diameter and a new drawable primed with the
 * current Progress. Progress changes go to the drawable, which turns the fraction into the end
 * angle of an arc drawn over a filled circle, then redraws.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using Lanromex.DiagNow.Shared;

namespace Lanromex.DiagNow.Design
{
    public class ProgressLoader : AbsoluteLayout
    {
        ProgressLoaderDrawable _drawable;

        public static readonly BindableProperty SizeProperty = BindableProperty.Create(nameof(Size), typeof(LoaderSize), typeof(ProgressLoader), null, propertyChanged: SizePropertyChanged);
        public LoaderSize Size
        {
            get => (LoaderSize)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(float), typeof(ProgressLoader), null, propertyChanged: ProgressPropertyChanged);
        public float Progress
        {
            get => (float)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        /// <summary>
        /// Computed on each read from the current Size, so it follows Size as soon as Size changes.
        /// </summary>
        private double _size
        {
            get { return GetSize(); }
        }

        public ProgressLoader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Also called from SizePropertyChanged, so it clears the old children first and creates a
        /// new drawable, which is given the Progress already set.
        /// </summary>
        void InitializeComponent()
        {
            Children.Clear();
            HeightRequest = _size;
            WidthRequest = _size;
            HorizontalOptions = LayoutOptions.Center;
            Margin = 10;
            BackgroundColor = Colors.Transparent;
            GraphicsView graphicsView = new GraphicsView()
            {
                HeightRequest = _size,
                WidthRequest = _size,
                BackgroundColor = Colors.Transparent
            };
            _drawable = new ProgressLoaderDrawable(graphicsView);
            graphicsView.Drawable = _drawable;
            _drawable.SetProgress(Progress);
            AbsoluteLayout.SetLayoutBounds(graphicsView, new Rect(0, 0, _size, _size));
            Children.Add(graphicsView);
        }

        double GetSize()
        {
            // Any value not listed here gives 108.
            return Size switch
            {
                LoaderSize.Small => 40,
                LoaderSize.Large => 64,
                LoaderSize.ExtraSmall => 24,
                LoaderSize.ExtraLarge => 88,
                _ => 108,
            };
        }

        public static void SizePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ProgressLoader)bindable).InitializeComponent();
        }

        public static void ProgressPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ProgressLoader loader = (ProgressLoader)bindable;
            // newValue is cast straight to float, so Progress must hold a float value.
            float value = (float)newValue;
            loader._drawable.SetProgress(value);
        }

        class ProgressLoaderDrawable : IDrawable
        {
            readonly GraphicsView _view;
            /// <summary>
            /// Holds the arc's end angle in degrees, not a fraction; 90 equals the start angle,
            /// which is also the value SetProgress gives for zero.
            /// </summary>
            float _progress = 90;

            public ProgressLoaderDrawable(GraphicsView view)
            {
                _view = view;
            }

            public void Draw(ICanvas canvas, RectF dirtyRect)
            {
                int startAngle = 90;
                int strokeSize = 8;
                // Every named size requests less than 108, so only the 108 default can reach the
                // 8-unit stroke; smaller views get 3.
                if(_view.Height < 108)
                    strokeSize = 3;
                canvas.StrokeSize = strokeSize;
                AppTheme theme = Application.Current.RequestedTheme;

                LinearGradientPaint bgPaint;

                if (theme == AppTheme.Dark)
                {
                    bgPaint = new LinearGradientPaint
                    {
                        StartColor = Color.FromArgb("#212830"),
                        EndColor = Color.FromArgb("#1a1f26"),
                        StartPoint = new Point(0.0D, 0.0D),
                        EndPoint = new Point(0.0D, 1.0D)
                    };
                }
                else
                {
                    bgPaint = new LinearGradientPaint
                    {
                        StartColor = Color.FromArgb("#ffffff"),
                        EndColor = Color.FromArgb("#f4f4f4"),
                        StartPoint = new Point(0.0D, 0.0D),
                        EndPoint = new Point(0.0D, 1.0D)
                    };
                }

                // Uses the requested size rather than dirtyRect, so the circle follows the
                // diameter chosen from Size. It is inset by half the stroke, so the whole ring
                // stays inside the view.
                float width = (float)_view.WidthRequest - strokeSize;
                float height = (float)_view.HeightRequest - strokeSize;
                float r_x = strokeSize / 2f;
                float r_y = strokeSize / 2f;
                var rect = new RectF(r_x, r_y, width, height);
                canvas.SetFillPaint(bgPaint, rect);
                canvas.FillEllipse(r_x, r_y, width, height);

                canvas.StrokeColor = theme == AppTheme.Dark ? Color.FromArgb("#1a1f26") : Color.FromArgb("#f4f4f4");
                canvas.DrawEllipse(r_x, r_y, width, height);

                // Round caps apply only to the progress arc, because they are set after the
                // background ring is drawn.
                canvas.StrokeLineCap = LineCap.Round;

                canvas.StrokeColor = theme == AppTheme.Dark ? Color.FromArgb("#0275eb") : Color.FromArgb("#0275eb");
                // Drawn clockwise and open, from 90 degrees to the end angle held in _progress.
                canvas.DrawArc(r_x, r_y, width, height, startAngle, _progress, true, false);
            }

            public void SetProgress(float progress)
            {
                // Maps a fraction to an end angle: 0.25 gives 0, so the clockwise arc from 90
                // covers a quarter, and 0.5 gives -90, half the circle. From 1 upward the end is
                // 91, one degree past the start, so the arc spans 359 degrees.
                if (progress < 1)
                    _progress = 90 - 360f * progress;
                else
                    _progress = 91;
                _view.Invalidate();
            }
        }
    }
}
