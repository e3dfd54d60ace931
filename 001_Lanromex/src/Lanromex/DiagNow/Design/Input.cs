#if ANDROID
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.AppCompat.Widget;
#endif
using Microsoft.Maui.Graphics.Platform;
#if ANDROID
using Android.Graphics.Drawables.Shapes;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
#endif
using Microsoft.Maui.Graphics;
using Graphics = Microsoft.Maui.Graphics;

namespace Lanromex.DiagNow.Design
{
    /// <summary>
    /// Entry with a rounded border drawn by Android, whose colour, width, corner radius and padding
    /// are set from MAUI.
    /// </summary>
    public class Input : Entry
    {
        /********************* BINDED PROPERTIES **************************/
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(
            propertyName: "CornerRadius",
                returnType: typeof(float),
                declaringType: typeof(Input),
                defaultValue: null,
                propertyChanged: CornerRadiusPropertyChanged);

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(
            propertyName: "BorderWidth",
                returnType: typeof(float),
                declaringType: typeof(Input),
                defaultValue: null,
                propertyChanged: BorderWidthPropertyChanged);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(
            propertyName: "BorderColor",
                returnType: typeof(Graphics.Color),
                declaringType: typeof(Input),
                defaultValue: null,
                propertyChanged: BorderColorPropertyChanged);

        public static readonly BindableProperty ActiveBorderColorProperty =
            BindableProperty.Create(
            propertyName: "ActiveBorderColor",
                returnType: typeof(Graphics.Color),
                declaringType: typeof(Input),
                defaultValue: null,
                propertyChanged: ActiveBorderColorPropertyChanged);

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(
            propertyName: "Padding",
                returnType: typeof(Thickness),
                declaringType: typeof(Input),
                defaultValue: null,
                propertyChanged: PaddingPropertyChanged);

        /********************* BINDED PROPERTY METHODS **************************/
        public static void CornerRadiusPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            // Changes here only take effect when the background is rebuilt on handler change,
            // focus change or border colour change.
        }

        public static void BorderWidthPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            // Changes here only take effect when the background is rebuilt.
        }

        public static void BorderColorPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            var input = (Input)sender;

            // Before a handler exists nothing is drawn; OnHandlerChanged applies the colour later.
#if ANDROID
            if (input.Handler?.PlatformView is AppCompatEditText nativeView)
            {
                nativeView.Background = input.CreateBackgroundDrawable((Graphics.Color)newValue);
            }
#endif
        }

        public static void ActiveBorderColorPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
        }

        /// <summary>
        /// Height becomes the vertical padding plus font size, e.g. top 8 and bottom 8 with font 14
        /// give 30.
        /// </summary>
        public static void PaddingPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            var input = (Input)sender;

#if ANDROID
            // Skipped before the platform view exists; OnHandlerChanged applies the padding then.
            if (input.Handler?.PlatformView != null && newValue != null)
            {
                Thickness padding = (Thickness)newValue;
                AppCompatEditText nativeView = input.Handler.PlatformView as AppCompatEditText;

                float calculatedHeightRequest = (float)(padding.VerticalThickness + input.FontSize);
                input.HeightRequest = calculatedHeightRequest;

                // Android padding is whole pixels, so fractional values are truncated.
                nativeView.SetPadding((int)padding.Left, (int)padding.Top, (int)padding.Right, (int)padding.Bottom);
            }
#endif
        }

        /********************* PUBLIC PROPERTIES **************************/
        public float CornerRadius
        {
            get { return (float)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public float BorderWidth
        {
            get { return (float)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }

        public Graphics.Color BorderColor
        {
            get => GetValue(BorderColorProperty) is null ? null : (Graphics.Color)GetValue(BorderColorProperty);
            set { SetValue(BorderColorProperty, value); }
        }

        public Graphics.Color ActiveBorderColor
        {
            get => GetValue(ActiveBorderColorProperty) is null ? null : (Graphics.Color)GetValue(ActiveBorderColorProperty);
            set { SetValue(ActiveBorderColorProperty, value); }
        }

        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }

#if ANDROID
        private Drawable _background;

        public Drawable inputBackground
        {
            get { return _background; }
            set { _background = value; }
        }
#endif

        /********************* METHODS **************************/
        protected override void OnHandlerChanged()
        {
            base.OnHandlerChanged();

#if ANDROID
            // A disconnected view (e.g. its page was left) has no handler and nothing to draw on.
            if (Handler == null)
                return;
            inputBackground = CreateBackgroundDrawable(BorderColor);
            var nativeView = Handler.PlatformView as AppCompatEditText;
            nativeView.SetPadding((int)Padding.Left, (int)Padding.Top, (int)Padding.Right, (int)Padding.Bottom);
            nativeView.Background = inputBackground;
            // Rebuilding the background on every focus change keeps the border in step with the
            // current properties.
            nativeView.FocusChange += NativeView_FocusChange;
#endif
        }

#if ANDROID
        /// <summary>
        /// The native view being let go no longer rebuilds the background on its focus changes.
        /// </summary>
        protected override void OnHandlerChanging(HandlerChangingEventArgs args)
        {
            base.OnHandlerChanging(args);
            if (args.OldHandler?.PlatformView is AppCompatEditText oldView)
                oldView.FocusChange -= NativeView_FocusChange;
        }

        private void NativeView_FocusChange(object sender, EventArgs e)
        {
            var nativeView = Handler.PlatformView as AppCompatEditText;
            inputBackground = CreateBackgroundDrawable(BorderColor);
            nativeView.Background = inputBackground;
        }

        /// <summary>
        /// Builds the border background and, as a side effect, resets HeightRequest to vertical
        /// padding plus font size. A border colour that is not set draws a transparent border.
        /// </summary>
        private Drawable CreateBackgroundDrawable(Graphics.Color borderColor)
        {
            // API 28 and lower use a layered drawable inset by the padding; newer versions use one
            // drawable with padding.
            if ((int)Android.OS.Build.VERSION.SdkInt <= 28)
            {
                /* API <= 28 
                 * The border is drawn on its own layer, inset by the padding, on top of an empty background layer.
                 */
                GradientDrawable backgroundDraw = new GradientDrawable();
                float calculatedHeightRequest = (float)(Padding.VerticalThickness + FontSize);

                GradientDrawable border = new GradientDrawable();
                border.SetShape(ShapeType.Rectangle);
                border.SetCornerRadius(CornerRadius);
                border.SetStroke((int)BorderWidth, borderColor.ToAndroid(Graphics.Colors.Transparent));
                LayerDrawable backgroundLayer = new LayerDrawable(new Drawable[] { backgroundDraw, border });
                // Insets the bottom layer by the padding on each side.
                backgroundLayer.SetLayerInset(0, (int)Padding.Left, (int)Padding.Top, (int)Padding.Right, (int)Padding.Bottom);

                this.HeightRequest = calculatedHeightRequest;
                return backgroundLayer;
            }
            else
            {
                GradientDrawable backgroundDraw = new GradientDrawable();
                float calculatedHeightRequest = (float)(Padding.VerticalThickness + FontSize);

                backgroundDraw.SetShape(ShapeType.Rectangle);
                backgroundDraw.SetCornerRadius(CornerRadius);
                backgroundDraw.SetPadding((int)Padding.Left, (int)Padding.Top, (int)Padding.Right, (int)Padding.Bottom);
                backgroundDraw.SetStroke((int)BorderWidth, borderColor.ToAndroid(Graphics.Colors.Transparent));
                // Fills with the view's background colour so the new drawable keeps it; with none
                // set, the fill is transparent.
                backgroundDraw.SetColor(BackgroundColor.ToAndroid(Graphics.Colors.Transparent));

                this.HeightRequest = calculatedHeightRequest;
                return backgroundDraw;
            }
        }
#endif
    }
}
