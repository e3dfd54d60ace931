/*
 * Draws a horizontal progress bar with a drawable hosted in a graphics view that fills the layout.
 * The layout passes its allocated size to both the view and the drawable. Progress changes are
 * forwarded to the drawable, which redraws only once a width is known. ProgressTo animates
 * Progress from zero toward a target on a background task and posts each step to the main thread.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using Lanromex.DiagNow.Shared;
using System.Threading.Tasks;
using System;

namespace Lanromex.DiagNow.Design
{
    public class ProgressBarLoader : StackLayout
    {
		GraphicsView _graphicsView;
		ProgressBarDrawable _drawable;

        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(float), typeof(ProgressBarLoader), null, propertyChanged: ProgressPropertyChanged);
        public float Progress
        {
            get => (float)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        public ProgressBarLoader()
        {
            InitializeComponent();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // The graphics view starts at zero size, so it only becomes visible once the layout's
            // size is copied onto it here.
            _graphicsView.WidthRequest = width;
            _graphicsView.HeightRequest = height;
            _drawable.SizeAllocated(width, height);
        }

        void InitializeComponent()
        {
            Children.Clear();
            HeightRequest = 32;
            HorizontalOptions = LayoutOptions.Fill;
            BackgroundColor = Colors.Transparent;
            Margin = 10;
            _graphicsView = new GraphicsView()
            {
                HeightRequest = 0,
                WidthRequest = 0,
                BackgroundColor = Colors.Transparent
            };
            _drawable = new ProgressBarDrawable(_graphicsView);
            _graphicsView.Drawable = _drawable;
            Children.Add(_graphicsView);
        }

        public async Task ProgressTo(double value, uint length)
        {
            await Task.Run(async () =>
            {
                int interval = 30;
                // A length under 30 gives zero steps, and the per-step increase becomes infinity,
                // so the first step reaches value.
                long steps = length / (uint)interval;
                // Each step adds the full bar divided by steps, not the target divided by steps.
                // With length 300, steps is 10 and increase is 0.1, so a value of 0.5 is reached
                // in 5 steps, about 150 ms.
                float increase = 1f / steps;
                // The animation always starts from zero, whatever Progress currently holds.
                float progress = 0f;
                // The last step stops at value, so Progress ends there and never passes it.
                while (progress < value)
                {
                    progress = Math.Min(progress + increase, (float)value);
                    await Task.Delay(interval);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        Progress = progress;
                    });
                }
            });
        }

        public static void ProgressPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ProgressBarLoader loader = (ProgressBarLoader)bindable;
            // newValue is cast straight to float, so the property must hold a float.
            float value = (float)newValue;
            loader._drawable.SetProgress(value);
        }

        class ProgressBarDrawable : IDrawable
		{
			readonly GraphicsView _view;
			float _progress;
			double _width;
            double _height;

            /// <summary>
            /// Width of the filled part, 1.5 short of the proportional width: at width 200 and
            /// progress 0.5 it is 98.5, which, drawn from x = 1.5, ends at 100. Progress of 1 or
            /// more is capped at the full width.
            /// </summary>
            float FilledWidth
            {
                get
                {
                    if (_progress < 1f)
                        return (float)(_width * _progress) - 1.5f;
                    else
                        return (float)_width - 1.5f;
                }
            }

			public ProgressBarDrawable(GraphicsView view)
			{
				_view = view;
			}

			public void Draw(ICanvas canvas, RectF dirtyRect)
			{
                int strokeSize = 1;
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

                // The bar is inset 1.5 on each side, so the 1-unit outline drawn around it stays
                // inside the allocated area.
                float width = (float)_width - 3;
                float height = (float)_height - 3;
                float r_x = 1.5f;
                float r_y = 1.5f;

                RectF rect = new RectF(r_x, r_y, width, height);

                // Drawn in three passes: the background gradient, then the blue fill over it with
                // the same corner radius, then the outline in the theme's color on top.
                canvas.SetFillPaint(bgPaint, rect);
                canvas.FillRoundedRectangle(r_x, r_y, width, height, 16);

                Color progressColor = theme == AppTheme.Dark ? Color.FromArgb("#0275eb") : Color.FromArgb("#0275eb");
                SolidPaint solidPaint = new SolidPaint(progressColor);
                canvas.SetFillPaint(solidPaint, rect);
                canvas.FillRoundedRectangle(r_x, r_y, FilledWidth, height, 16);

                canvas.StrokeColor = theme == AppTheme.Dark ? Color.FromArgb("#f2f2f2") : Color.FromArgb("#4d4d4d");
                canvas.DrawRoundedRectangle(r_x, r_y, width, height, 16);
            }

			public void SetProgress(float progress)
			{
				_progress = progress;
                // Before any size is allocated there is nothing to draw; SizeAllocated invalidates
                // anyway, so the stored progress still shows at that point.
                if(_width > 0)
				    _view.Invalidate();
			}

            public void SizeAllocated(double width, double height)
            {
                _width = width;
                _height = height;
                _view.Invalidate();
            }
        }
    }
}
