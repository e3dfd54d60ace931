/*
 * Loads four kinds of trouble-code base data named in the manifest: DTC descriptions, failure
 * types, status byte mappings and status byte descriptions. Each getter keeps its own cache,
 * fetches the manifest afresh from BaseDataRepository, reads every resource of its type in
 * manifest order, and stores the combined list. The getters share no state beyond the repository
 * and can be called in any order. A list that fails to load is reset to null, so the caller gets
 * null and the next call retries from scratch.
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
    public class DiagnosticTroubleCodeRespository : IDiagnosticTroubleCodeRepository
    {
        private readonly string _lang;
        private readonly string _country;
        private readonly BaseDataRepository baseDataRepository;

        /// <summary>
        /// Caches for the four getters below. Each one is filled and reset only by its own getter.
        /// </summary>
        private List<Dtc> _dtcDescriptions;
        private List<FailureType> _failuretype;
        private List<DtcSbMapping> _statusbytemappings;
        private List<DtcSbDescription> _statusbytedescriptions;

        public DiagnosticTroubleCodeRespository(string lang = "en", string country = "US")
        {
            _lang = lang;
            _country = country;
            baseDataRepository = new BaseDataRepository(lang, country);
        }

        public List<Dtc> GetAll()
        {
            if (_dtcDescriptions != null)
                return _dtcDescriptions;

            try
            {
                // The list is created before loading so that each matching resource file can be
                // appended to it. If the manifest lists no such resource, this empty list is
                // cached and returned.
                _dtcDescriptions = new List<Dtc>();

                Manifest manifest = baseDataRepository.GetManifest();
                if (manifest != null)
                {
                    foreach (ApplicationResource app in manifest.ApplicationResources.Where(x => x.Type == Type.DtcDescriptions))
                    {
                        string path = Path.Combine(Settings.BaseDataLocation, $"{app.ID}.{app.Type}");
                        // Unlike the other getters, this one skips a missing description file
                        // rather than treating it as an error, so the list holds whatever files
                        // exist.
                        if (File.Exists(path))
                        {
                            // Each file holds many codes, so its Dtcs are appended in manifest
                            // order. Two files with the same code give two entries.
                            _dtcDescriptions.AddRange(path.DeserializeFromFilePath<DtcDescriptions>().Dtcs);
                        }
                    }
                }
            }
            catch (Exception ex){
                // Drops any partly filled list, so a half-loaded result is never cached.
                _dtcDescriptions = null;
            }
            return _dtcDescriptions;
        }

        public List<FailureType> GetAllFailureTypes()
        {
            if (_failuretype != null)
                return _failuretype;

            try
            {
                _failuretype = new List<FailureType>();

                Manifest manifest = baseDataRepository.GetManifest();

                if (manifest != null)
                {
                    foreach (ApplicationResource app in manifest.ApplicationResources.Where(x => x.Type == Type.FtDescription))
                    {
                        string path = Path.Combine(Settings.BaseDataLocation, $"{app.ID}.{app.Type}");

                        // A single missing failure-type file fails the whole load, even if earlier
                        // files were already read.
                        if (!File.Exists(path))
                            throw new FileNotFoundException("Error reading FailureType descriptions resource");

                        // Failure types from all listed files are merged into one list.
                        _failuretype.AddRange(path.DeserializeFromFilePath<DtcFtDescriptions>().FailureTypes);
                    }
                }
            }
            catch (Exception ex)
            {
                _failuretype = null;
            }
            return _failuretype;
        }

        public List<DtcSbMapping> GetStatusByteMappings()
        {
            if (_statusbytemappings != null)
                return _statusbytemappings;

            try
            {
                _statusbytemappings = new List<DtcSbMapping>();

                Manifest manifest = baseDataRepository.GetManifest();

                if (manifest != null)
                {
                    foreach (ApplicationResource app in manifest.ApplicationResources.Where(x => x.Type == Type.StatusByteMap))
                    {
                        string path = Path.Combine(Settings.BaseDataLocation, $"{app.ID}.{app.Type}");

                        if (!File.Exists(path))
                            throw new FileNotFoundException("Error reading status byte mapping resource");

                        // Each status byte mapping file deserializes to one DtcSbMapping, so the
                        // list has one entry per listed resource rather than a merged set.
                        _statusbytemappings.Add(path.DeserializeFromFilePath<DtcSbMapping>());
                    }
                }
            }
            catch (Exception ex)
            {
                _statusbytemappings = null;
            }
            return _statusbytemappings;
        }

        public List<DtcSbDescription> GetAllStatusByteDescriptions()
        {
            if (_statusbytedescriptions != null)
                return _statusbytedescriptions;

            try
            {
                _statusbytedescriptions = new List<DtcSbDescription>();

                Manifest manifest = baseDataRepository.GetManifest();

                if (manifest != null)
                {
                    foreach (ApplicationResource app in manifest.ApplicationResources.Where(x => x.Type == Type.StatusByteDescription))
                    {
                        string path = Path.Combine(Settings.BaseDataLocation, $"{app.ID}.{app.Type}");

                        if (!File.Exists(path))
                            throw new FileNotFoundException("Error reading status byte descriptions resource");

                        // As with the mappings, one file gives one description object, added in
                        // manifest order.
                        _statusbytedescriptions.Add(path.DeserializeFromFilePath<DtcSbDescription>());
                    }
                }
            }
            catch (Exception ex)
            {
                _statusbytedescriptions = null;
            }
            return _statusbytedescriptions;
        }
    }
}
