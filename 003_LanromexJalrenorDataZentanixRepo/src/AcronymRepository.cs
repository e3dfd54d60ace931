/*
 * Loads the acronym list once from the base-data folder and keeps it in memory for later lookups.
 * GetAll finds the acronym entry in the manifest from BaseDataRepository, builds its file path
 * from the entry's ID and type, deserializes the file and caches the result. GetAcronym searches
 * that cached list.
 */
using Lanromex.Jalrenor.Data.Zentanix.Constants;
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Extensions;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Type = Lanromex.Jalrenor.Data.Zentanix.Models.Type;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class AcronymRepository : IAcronymRepository
    {
        private readonly BaseDataRepository baseDataRepository;
        /// <summary>
        /// Stays null until a load succeeds. A failed load leaves it null, so the next GetAll call
        /// tries again.
        /// </summary>
        private Acronyms _acronyms;

        public AcronymRepository(string lang, string country)
        {
            baseDataRepository = new BaseDataRepository(lang, country);
        }

        public List<Acronym> GetAll()
        {
            if (_acronyms != null)
                return _acronyms.Acros;

            try
            {
                var manifest = baseDataRepository.GetManifest();
                if (manifest != null)
                {
                    var acroApp = manifest.ApplicationResources.FirstOrDefault(x => x.Type == Type.Acronyms);

                    // The file name is the resource ID, a dot, then the resource type as text,
                    // inside Settings.BaseDataLocation.
                    var path = Path.Combine(Settings.BaseDataLocation, $"{acroApp.ID}.{acroApp.Type}");
                    if (!File.Exists(path))
                        throw new FileNotFoundException("Error reading ACRONYM resource");

                    _acronyms = path.DeserializeFromFilePath<Acronyms>();
                }
            }
            catch (Exception ex)
            {
                // Any failure here, including a missing manifest or file, is swallowed, and the
                // method returns null instead of throwing.
                _acronyms = null;
            }
            return _acronyms?.Acros;
        }

        public Acronym GetAcronym(string id)
        {
            // Ids match ignoring case under the current culture. The result is null when the list
            // could not be loaded or no id matches.
            return GetAll()?.FirstOrDefault(x => x.Id.Equals(id, StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
