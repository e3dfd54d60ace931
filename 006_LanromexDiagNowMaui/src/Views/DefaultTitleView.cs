namespace Lanromex.DiagNow.Maui.Views
{
    /// <summary>
    /// The shell title bar of the app's pages: one line of text, which each page sets as it
    /// appears.
    /// </summary>
    public class DefaultTitleView : ContentView, ITitleView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(DefaultTitleView), string.Empty);

        public DefaultTitleView()
        {
            var label = new Label { VerticalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            Content = label;
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }
    }
}
