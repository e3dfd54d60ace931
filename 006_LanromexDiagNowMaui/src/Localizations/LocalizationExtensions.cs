using Lanromex.DiagNow.Maui.Resources.Localizations;

namespace Lanromex.DiagNow.Maui.Localizations
{
    public static class LocalizationExtensions
    {
        /// <summary>
        /// A translation key gives its text in the current culture; any other text (such as a
        /// Translations value, already translated) is returned as it is.
        /// </summary>
        public static string Translate(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return Translations.ResourceManager.GetString(text, Translations.Culture) ?? text;
        }
    }
}
