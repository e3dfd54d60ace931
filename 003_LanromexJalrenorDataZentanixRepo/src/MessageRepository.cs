/*
 * Provides message text looked up by key, loading a messages properties file once and caching it.
 * GetAll prefers the messages resource from the base-data manifest. If that fails for any reason,
 * it falls back to a resource embedded in the assembly for the repository's language and country,
 * and then to the en_US one. Get returns the key itself when no text is found.
 */
using Lanromex.Jalrenor.Data.Zentanix.Constants;
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Extensions;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class MessageRepository : IMessageRepository
    {
        private readonly string _lang;
        private readonly string _country;
        private readonly BaseDataRepository baseDataRepository;
        private Dictionary<string, string> _messages;

        public MessageRepository(string lang, string country)
        {
            _lang = lang;
            _country = country;
            baseDataRepository = new BaseDataRepository(lang, country);
        }

        public string Get(string key)
        {
            var allMessages = GetAll();

            // When messages are unavailable or the key is absent, the key itself is returned, so a
            // null key gives null.
            if (allMessages != null && key != null && allMessages.ContainsKey(key))
                return allMessages[key];
            
            return key;
        }

        public Dictionary<string, string> GetAll()
        {
            if (_messages != null)
                return _messages;

            try
            {
                Manifest manifest = baseDataRepository.GetManifest();
                // If GetManifest returns null, nothing is loaded and no fallback runs, so GetAll
                // returns null and tries again on the next call.
                if (manifest != null)
                {
                    // First throws if the manifest has no properties resource with ID messages.
                    // That exception is caught below and triggers the embedded fallback.
                    ApplicationResource app = manifest.ApplicationResources.First(x => x.ID == "messages" && x.Type == Type.Properties);
                    string path = Path.Combine(Settings.BaseDataLocation, $"{app.ID}.{app.Type}");

                    if (!File.Exists(path))
                        throw new FileNotFoundException();

                    _messages = path.DeserializePropertiesFromFile();
                }
            }
            catch
            {
                try
                {
                    // For lang fr and country CA, this loads base_messages_fr_CA.properties under
                    // the Assets.messages namespace.
                    _messages = $"Lanromex.Jalrenor.Data.Zentanix.Assets.messages.base_messages_{_lang}_{_country}.properties".DeserializePropertiesFromEmbededResource();
                }
                catch (FileNotFoundException)
                {
                    // Only a FileNotFoundException triggers the en_US default. Any other error
                    // from the embedded read reaches the caller.
                    _messages = "Lanromex.Jalrenor.Data.Zentanix.Assets.messages.base_messages_en_US.properties".DeserializePropertiesFromEmbededResource();
                }
            }
            return _messages;
        }
    }
}
