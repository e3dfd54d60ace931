/*
 * Shows a loading view made of a web view and a status label. The constructor fills a theme
 * placeholder in a bundled HTML page, builds the XAML-defined children, then gives the page to the
 * web view. Setting Text pushes the new value to the status label on the main thread.
 */
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Lanromex.DiagNow.Design;

namespace Lanromex.DiagNow.Maui.Controls
{
    public partial class LoadingIndicator : StackLayout
    {
        #region Bindable Properties and Events

        /// <summary>
        /// Defaults to an empty string, so the label starts blank until a value is bound or set.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LoadingIndicator), "", BindingMode.TwoWay, null, TextPropertyChanged);
        public static readonly BindableProperty LoadingBackgroundColorProperty = BindableProperty.Create(nameof(LoadingBackgroundColor), typeof(Color), typeof(LoadingIndicator), null, BindingMode.TwoWay, null, LoadingBackgroundColorPropertyChanged);
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Color LoadingBackgroundColor
        {
            get { return (Color)GetValue(LoadingBackgroundColorProperty); }
            set { SetValue(LoadingBackgroundColorProperty, value); }
        }

        private static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Only failures thrown before the posted delegate runs are swallowed; a null newValue
            // empties the label.
            try
            {
                LoadingIndicator control = (LoadingIndicator)bindable;
                // Posting to the main thread lets Text be set from a background binding; the label
                // changes only after this method has returned.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    control.StatusLabel.Text = newValue?.ToString();
                });
            }
            catch
            {
                //ignore
            }
        }

        private static void LoadingBackgroundColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

        #endregion

        public LoadingIndicator()
        {
            var webSource = new HtmlWebViewSource();
            var html = Properties.Resources.loading;
            // && binds tighter than ||, so the dark colour is used when the app forces Dark, or
            // leaves the theme Unspecified while the system is Dark. Example: Light on a desktop
            // falls through to White.
            if (Application.Current.UserAppTheme == AppTheme.Dark || Application.Current.UserAppTheme == AppTheme.Unspecified && Application.Current.RequestedTheme == AppTheme.Dark)
            {
                // Replace substitutes every occurrence of the placeholder; if the page lacks it,
                // the HTML stays unchanged.
                html = html.Replace("[bodyBackgroundColor]", Application.Current.GetResource<Color>("Black").ToString());
            }
            else if (DeviceInfo.Idiom == DeviceIdiom.Desktop)
            {
                html = html.Replace("[bodyBackgroundColor]", Application.Current.GetResource<Color>("White").ToString());
            }
            else
            {
                html = html.Replace("[bodyBackgroundColor]", Application.Current.GetResource<Color>("Surface").ToString());
            }

            webSource.Html = html;

            InitializeComponent();

            // Assigned after InitializeComponent, which in MAUI creates the named XAML elements
            // such as WebView.
            this.WebView.Source = webSource;
        }
    }
}
