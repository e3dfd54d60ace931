/*
 * Loads the application settings once from an embedded resource ending in
 * .Properties.appSettings.json and shares them through one static instance with case-insensitive
 * string lookup. The static constructor makes that instance. Its private constructor reads the
 * resource and passes it through Crypto.DecryptStringAES, Base64 decoding to UTF-8 and regex
 * unescaping, then parses it as a JSON list of entries. Construction reads App.UserSettings, so
 * that must be ready before Settings is first used.
 */
using Lanromex.Jalrenor.Diagnostics.Mobile.Helpers;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using Lanromex.DiagNow.Maui.Data.Enumerations;

namespace Lanromex.DiagNow.Maui
{
    public class SettingsManager
    {
        /// <summary>
        /// Holds the instance created by the static constructor.
        /// </summary>
        public static SettingsManager Settings = null;
        private readonly List<Setting> _settings = null;
        /// <summary>
        /// Keys match ignoring case under the current culture. Reading a missing key gives null,
        /// and writing one adds a new entry.
        /// </summary>
        public string this[string key]
        {
            get
            {
                if (_settings.Any(x => x.Key.Equals(key, StringComparison.CurrentCultureIgnoreCase)))
                {
                    // If several keys differ only in case, the first in list order wins.
                    Setting? setting = _settings.First(x => x.Key.Equals(key, StringComparison.CurrentCultureIgnoreCase));
                    return setting.Value;
                }
                return null;
            }
            set
            {
                if (_settings.Any(x => x.Key.Equals(key, StringComparison.CurrentCultureIgnoreCase)))
                {
                    Setting? setting = _settings.First(x => x.Key.Equals(key, StringComparison.CurrentCultureIgnoreCase));
                    setting.Value = value;
                }
                else
                {
                    _settings.Add(new Setting() { Key = key, Value = value });
                }
            }
        }
        static SettingsManager()
        {
            if (Settings == null)
            {
                Settings = new SettingsManager();
            }
        }
        private SettingsManager()
        {
            Assembly? assembly = Assembly.GetExecutingAssembly();
            if (assembly != null)
            {
                string[]? resources = assembly.GetManifestResourceNames();
                // Matching by suffix allows for the namespace prefix that manifest resource names
                // carry. If several resources match, the first is used.
                if (resources.Any(x => x.EndsWith(".Properties.appSettings.json")))
                {
                    string file = resources.First(x => x.EndsWith(".Properties.appSettings.json"));
                    using (Stream? stream = assembly.GetManifestResourceStream(file))
                    {
                        StreamReader streamReader = new StreamReader(stream);
                        string settings = streamReader.ReadToEnd();
                        // Each stage feeds the next. Text that is not valid Base64 throws a
                        // FormatException at the decode step.
                        string? encrypted = Crypto.DecryptStringAES(settings, "");
                        byte[]? encrypto = Convert.FromBase64String(encrypted);
                        string encrypti = System.Text.Encoding.UTF8.GetString(encrypto);
                        string? decrypted = Regex.Unescape(encrypti);

                        if (decrypted != null)
                        {
                            // Expects a JSON array of objects with key, value and secured
                            // properties, as mapped on Setting.
                            List<Setting> data = JsonSerializer.Deserialize<List<Setting>>(decrypted);
                            if (data != null)
                            {
                                _settings = data;
                                // This must follow the assignment to _settings, which the indexer
                                // reads. In PROD2 one URL key takes the other's value, or null if
                                // that key is absent.
                                if (App.UserSettings.ZentanixEnviornment == ZentanixEnviornment.PROD2)
                                {
                                    this["zentanix_url"] = this["zentanix2_url"];
                                }
                                return;
                            }
                        }
                    }
                }
            }
            // Reached when no resource matches or the JSON parses to null. Because it is thrown
            // during static construction, callers see a TypeInitializationException on first use.
            throw new FileNotFoundException("The appSettings.json file could not be found or the file is not in the correct format.");
        }
    }
    class Setting
    {
        [JsonPropertyName("key")]
        public string Key { get; set; }
        [JsonPropertyName("value")]
        public string Value { get; set; }
        [JsonPropertyName("secured")]
        public bool Secured { get; set; }
        /// <summary>
        /// Every parameter has a default, so the indexer's new Setting() works. As the only public
        /// constructor, System.Text.Json binds it by matching parameter names to properties.
        /// </summary>
        public Setting(string key = "", string value = "", bool secured = false)
        {
            Key = key;
            Value = value;
            Secured = secured;
        }
    }
}
