/*
 * Finds one hookup screen by its resource ID in the base-data manifest and deserializes it from
 * its file. The manifest and the file are read on every call, with no caching.
 */
using Lanromex.Jalrenor.Data.Zentanix.Constants;
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Extensions;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System;
using System.IO;
using System.Linq;
using Lanromex.Jalrenor.Data.Zentanix.Models.BaseData;
using Type = Lanromex.Jalrenor.Data.Zentanix.Models.Type;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class HookupScreenRepository : IHookupScreenRepository
    {
        private readonly string _lang;
        private readonly string _country;
        private readonly BaseDataRepository baseDataRepository;

        public HookupScreenRepository(string lang, string country)
        {
            _lang = lang;
            _country = country;
            baseDataRepository = new BaseDataRepository(lang, country);
        }

        public HookupScreen GetHookupScreen(string uid)
        {
            Manifest manifest = baseDataRepository.GetManifest();

            if (manifest != null)
            {
                // Both ID and type must match. The ID comparison is exact and case-sensitive, and
                // an unknown ID gives null rather than an error.
                ApplicationResource app = manifest.ApplicationResources.FirstOrDefault(x => x.ID == uid && x.Type == Type.HookupScreen);

                if (app is null)
                    return null;

                string path = Path.Combine(Settings.BaseDataLocation, $"{app.ID}.{app.Type}");

                // Unlike a missing entry, a listed resource whose file is absent throws
                // FileNotFoundException to the caller, because nothing here catches it.
                if (!File.Exists(path))
                    throw new FileNotFoundException();

                return path.DeserializeFromFilePath<HookupScreen>();
            }
            return null;
        }
    }
}
