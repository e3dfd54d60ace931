/*
 * Loads the MDL2 resource named in the base-data manifest once and keeps it in memory. The first
 * listed MasterDidList2 entry gives the file name, and later calls return the cached object.
 */
using Lanromex.Jalrenor.Data.Zentanix.Constants;
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Extensions;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System;
using System.IO;
using System.Linq;
using Type = Lanromex.Jalrenor.Data.Zentanix.Models.Type;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class MasterDidList2Repository : IMasterDidList2Repository
    {
        private readonly BaseDataRepository baseDataRepository;
        private MasterDidList2 _mdl2;

        public MasterDidList2Repository(string lang, string country)
        {
            baseDataRepository = new BaseDataRepository(lang, country);
        }

        public MasterDidList2 GetMasterDidList2()
        {
            if (_mdl2 != null)
                return _mdl2;

            try
            {
                var manifest = baseDataRepository.GetManifest();
                if (manifest != null)
                {
                    // If the manifest lists several matching entries, only the first is used.
                    var mdl2App = manifest.ApplicationResources.FirstOrDefault(x => x.Type == Type.MasterDidList2);

                    var path = Path.Combine(Settings.BaseDataLocation, $"{mdl2App.ID}.{mdl2App.Type}");
                    if (!File.Exists(path))
                        throw new FileNotFoundException("Error reading MDL2 resource");

                    _mdl2 = path.DeserializeFromFilePath<MasterDidList2>();
                }
            }
            catch (Exception ex)
            {
                // A missing manifest or file, or a bad parse, ends here. Null is returned and
                // nothing is cached, so the next call reads from disk again.
                _mdl2 = null;
            }
            return _mdl2;
        }
    }
}
