/*
 * Locates and deserializes the manifest that lists the base-data resources. The other repositories
 * call GetManifest and then read files named after its entries.
 */
using Lanromex.Jalrenor.Data.Zentanix.Constants;
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Extensions;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System;
using System.IO;
using System.Linq;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class BaseDataRepository : IBaseDataRepository
    {
        private readonly string _lang;
        private readonly string _country;


        public BaseDataRepository(string lang = "en", string country = "US")
        {
            _lang = lang;
            _country = country;
        }

        public Manifest GetManifest()
        {
            var di = new DirectoryInfo(Settings.BaseDataLocation);
            // Only .xml files at the top level of Settings.BaseDataLocation are considered. The
            // manifest is the first whose name ends with FDRSManifest.xml, and if none is found a
            // FileNotFoundException is thrown.
            var _baseFiles = di.GetFiles("*.xml");

            if (!_baseFiles.Any(x => x.Name.EndsWith("FDRSManifest.xml"))) 
                throw new FileNotFoundException();

            return _baseFiles.FirstOrDefault(x => x.Name.EndsWith("FDRSManifest.xml")).FullName.DeserializeFromFilePath<Manifest>();
        }
    }
}
