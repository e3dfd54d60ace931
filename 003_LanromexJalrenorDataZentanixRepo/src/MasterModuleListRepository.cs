/*
 * Reads the master module list named in the base-data manifest and caches it after the first
 * successful load. GetManifest supplies the entry, and its ID and type form the file name under
 * Settings.BaseDataLocation. The parsed object is reused on later calls.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Extensions;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System;
using System.IO;
using System.Linq;
using Lanromex.Jalrenor.Data.Zentanix.Constants;
using Lanromex.Jalrenor.Data.Zentanix.Models.BaseData;
using Type = Lanromex.Jalrenor.Data.Zentanix.Models.Type;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class MasterModuleListRepository :IMasterModuleListRepository
    {
        private readonly BaseDataRepository baseDataRepository;
        private MasterModuleList _mml;

        public MasterModuleListRepository(string lang, string country)
        {
            baseDataRepository = new BaseDataRepository(lang, country);
        }

        public MasterModuleList GetMasterModuleList()
        {
            if (_mml != null)
                return _mml;

            try
            {
                var manifest = baseDataRepository.GetManifest();
                if (manifest != null)
                {
                    // When several MasterModuleList entries exist, the first in manifest order is
                    // used.
                    var mmlApp = manifest.ApplicationResources.FirstOrDefault(x => x.Type == Type.MasterModuleList);

                    var path = Path.Combine(Settings.BaseDataLocation, $"{mmlApp.ID}.{mmlApp.Type}");
                    if (!File.Exists(path))
                        throw new FileNotFoundException("Error reading MML resource");

                    _mml = path.DeserializeFromFilePath<MasterModuleList>();
                }
            }
            catch (Exception ex)
            {
                // Errors are swallowed and the caller gets null. Because the cache stays empty,
                // the next call tries the whole load again.
                _mml = null;
            }
            return _mml;
        }
    }
}
