using Lanromex.DiagNow.Maui.Localizations;

namespace Lanromex.DiagNow.Maui.Helpers
{
    /// <summary>
    /// {helpers:Translate Text=Key}: a binding to the key's text in the current culture.
    /// </summary>
    [ContentProperty(nameof(Text)), AcceptEmptyServiceProvider]
    public class TranslateExtension : IMarkupExtension<BindingBase>
    {
        public string Text { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider)
        {
            return new Binding($"[{Text}]", BindingMode.OneWay, source: Localizer.Instance);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    /// <summary>
    /// The texts by key, as bindings read them.
    /// </summary>
    public class Localizer
    {
        public static Localizer Instance { get; } = new Localizer();

        public string this[string key] => key.Translate();
    }
}
