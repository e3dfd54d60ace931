namespace Lanromex.DiagNow.Maui.Views.DesktopTitleViews
{
    /// <summary>
    /// The heading that pages show inside their content on idioms other than the phone, where the
    /// shell has no title bar of its own.
    /// </summary>
    public class DesktopDefaultTitleView : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(DesktopDefaultTitleView), string.Empty);

        public DesktopDefaultTitleView()
        {
            IsVisible = DeviceInfo.Idiom != DeviceIdiom.Phone;
            var label = new Design.Title2();
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            Content = label;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
