/*
 * Builds a vehicle-model submission from the VIN, features, build date and model year held by the
 * instance. It wraps the submission as SOAP XML, gzips it to a file under the local application
 * data folder and POSTs that file with a bearer token. GetSubmitVehicleModelResponse drives the
 * sequence: GetSubmitVehicleModelRequest assembles the request tree, GetPrimaryFeatures turns the
 * primary features into key-value codes, and the compressed file is read back as the request body.
 * The file path is fixed, so calls that overlap on one machine write to the same file. postXMLData
 * is a separate synchronous XML POST that the other methods here do not call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Extensions;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Services.Clients
{
    public class VehicleModelServiceV3Client : IVehicleModelServiceV3Client
    {
        private string _vin;
        private string _securedToken;
        private string _userID;
        private string _appID;
        private string _countryCode;
        private string _languageCode;
        /// <summary>
        /// Must be non-null, with non-null PrimaryFeatures and MinorFeatures, because
        /// GetSubmitVehicleModelRequest reads them directly.
        /// </summary>
        private Features _features;
        private DateTime _buildDate;
        private int _year;

        public VehicleModelServiceV3Client(string vin, string securedToken, string userID, string appID, string countryCode, string languageCode, Features features, DateTime buildDate, int year)
        {
            _vin = vin;
            _securedToken = securedToken;
            _userID = userID;
            _appID = appID;
            _countryCode = countryCode;
            _languageCode = languageCode;
            _features = features;
            _buildDate = buildDate;
            _year = year;
        }

        public async Task GetSubmitVehicleModelResponse()
        {
            // Building and serializing the request happen outside the try. A missing feature or a
            // serialization error therefore reaches the caller instead of the console handler.
            var bodyXML = SoapEnvelopeExtensions.Serialize<SubmitVehicleModelRequest>(GetSubmitVehicleModelRequest());

            string localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // FileMode.Create below overwrites this same path on every call, so the file holds
            // only the latest submission.
            string filePath = Path.Combine(localAppDataPath, "EVIS_FILE.gz");

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (StreamWriter sw = new StreamWriter(ms))
                    {
                        sw.Write(bodyXML);
                        // The StreamWriter encodes as UTF-8 without a byte-order mark. Flush moves
                        // its buffer into ms, and rewinding to 0 lets the copy loop read from the
                        // start.
                        sw.Flush();
                        ms.Position = 0;

                        // FileShare.ReadWrite lets other handles open the file while it is being
                        // written.
                        using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                        {
                            // Disposing the GZip stream at the end of this block writes the last
                            // compressed block and the trailer. The file is complete only after
                            // these blocks close, which is why it is read back only afterwards.
                            using (GZipStream gz = new GZipStream(fs, CompressionMode.Compress))
                            {
                                byte[] buffer = new byte[64 * 1024];
                                int bytesRead;
                                // Copies in 64 KB chunks until Read returns 0. For example, a
                                // 153600-byte body takes three passes of 65536, 65536 and 22528
                                // bytes.
                                while ((bytesRead = ms.Read(buffer, 0, buffer.Length)) != 0)
                                {
                                    gz.Write(buffer, 0, bytesRead);
                                }
                            }
                        }
                    }
                }

                // The file stream opened here is owned by the content, which is disposed when this
                // block ends, so the next call can recreate the file.
                using var stream = new StreamContent(File.OpenRead(filePath));
                // The compressed file is sent as the body with this content type. No
                // Content-Encoding header is set.
                stream.Headers.ContentType = new MediaTypeHeaderValue("application/gzip");

                // A new HttpClient is made per call. The endpoint address is fixed here and not
                // taken from the constructor.
                var httpClient = new HttpClient();
                var request = new HttpRequestMessage(HttpMethod.Post, "https://www.vehicle-portal.example/VehicleModelServiceV3/submitVehicleModel");
                request.Headers.Add("Authorization", $"Bearer {_securedToken}");
                // This header only asks for a gzip reply, and the response body is never read.
                request.Headers.Add("Accept-Encoding", "gzip");
                request.Content = stream;

                try
                {
                    var response = await httpClient.SendAsync(request);

                    // A non-success status throws into the empty catch below. The method therefore
                    // completes normally whether or not the server accepted the submission.
                    response?.EnsureSuccessStatusCode();
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                // Only failures from writing, opening or wrapping the file reach this handler,
                // because send failures are caught by the inner one.
                Console.WriteLine("An error occurred while sending the request: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Assembles the request tree. It holds one empty VehicleDataValue, a topology marked
        /// NOT_READ, hard features from the stored year, build date and feature codes, and the VIN,
        /// country, language, application ID and user ID at the top.
        /// </summary>
        private SubmitVehicleModelRequest GetSubmitVehicleModelRequest()
        {
            var primaryFeatures = _features.PrimaryFeatures;
            var minorFeatures = _features.MinorFeatures;
            var minorFeaturesArray = new List<string>();
            // Only each minor feature's Code is kept, in input order. An empty MinorFeatures
            // yields an empty array.
            foreach (var item in minorFeatures)
            {
                minorFeaturesArray.Add(item.Code);
            }

            VehicleDataValue vehicleDataValue = new VehicleDataValue();
            List<VehicleDataValue> vehicleDataValues = new List<VehicleDataValue>() { vehicleDataValue };

            DataCollectionType dataCollection = new DataCollectionType()
            {
                VehicleDataValues = vehicleDataValues,
                EngineeringData = null
            };

            VehicleTopologyType vehicleTopology = new VehicleTopologyType()
            {
                TopologyReadState = "NOT_READ"
            };


            SoftFeaturesType softFeatures = new SoftFeaturesType()
            {
                VehicleTopology = vehicleTopology,
                DataCollection = dataCollection

            };


            HardFeaturesType hardFeatures = new HardFeaturesType()
            {
                DisplayName = null,
                ModelYear = _year.ToString(),
                BuildDate = _buildDate,

                PrimaryFeatureCodes = GetPrimaryFeatures(primaryFeatures),

                MinorFeatureCodes = minorFeaturesArray.ToArray()
            };

            VehicleType vehicleType = new VehicleType()
            {
                VIN = _vin,
                HardFeatures = hardFeatures,
                SoftFeatures = softFeatures,
                Publications = null,
                VehicleGraphic = null,
            };

            return new SubmitVehicleModelRequest()
            {
                Vehicle = vehicleType,
                CountryCode = _countryCode,
                LanguageCode = _languageCode,
                ApplicationID = _appID,
                UserID = _userID
            };
        }

        /// <summary>
        /// Returns twenty entries in a fixed order. BodyCabStyle fills both BODY_STYLE and
        /// CAB_STYLE, and VersionSeries fills both SERIES and VERSION. Six keys are sent with an
        /// empty value. PAINT takes Paint as it is and FUEL_TYPE takes FuelType.ToString(), while
        /// the others take a Code. Every feature object read here must be non-null, or a
        /// NullReferenceException is thrown.
        /// </summary>
        private PrimaryFeatureCodeType[] GetPrimaryFeatures(PrimaryFeatures primaryFeatures)
        {
            return new PrimaryFeatureCodeType[]{
                    new PrimaryFeatureCodeType
                    {
                        Key = "VEHICLE_LINE",
                        Value = primaryFeatures.VehicleLine.Code
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "BODY_STYLE",
                        Value = primaryFeatures.BodyCabStyle.Code
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "CAB_STYLE",
                        Value = primaryFeatures.BodyCabStyle.Code
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "SERIES",
                        Value = primaryFeatures.VersionSeries.Code
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "VERSION",
                        Value = primaryFeatures.VersionSeries.Code
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "ENGINE",
                        Value = primaryFeatures.Engine.Code
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "TRANSMISSION",
                        Value = primaryFeatures.Transmission.Code
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "DRIVE",
                        Value = primaryFeatures.DriveType.Code
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "AXLE_RATIO",
                        Value = primaryFeatures.AxleRatio.Code
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "EMMISSIONS",
                        Value = primaryFeatures.Emissions.Code
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "AIRCON",
                        Value = primaryFeatures.MobileAirConditioning.Code
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "PAINT",
                        Value = primaryFeatures.Paint
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "PRODUCT_TYPE",
                        Value = ""
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "WARRANTY_STARTDATE",
                        Value = ""
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "FUEL_TYPE",
                        Value = primaryFeatures.FuelType.ToString()
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "BODY_TYPE",
                        Value = ""
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "TERRITORY",
                        Value = ""
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "INT_FABRIC",
                        Value = ""
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "WHEEL_BASE",
                        Value = primaryFeatures.TireSize.Code
                    },
                    new PrimaryFeatureCodeType
                    {
                        Key = "COLOUR",
                        Value = ""
                    }

                };
        }

        /// <summary>
        /// Encodes with UTF-8, as the content type declares, so non-ASCII characters in the XML are
        /// sent as they are.
        /// </summary>
        public string postXMLData(string destinationUrl, string requestXml)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(requestXml);

            HttpWebRequest request = WebRequest.Create(destinationUrl) as HttpWebRequest;

            request.ContentType = "text/xml; encoding='utf-8'";
            // ContentLength counts bytes, not characters. For example, "é" is one character but
            // two UTF-8 bytes.
            request.ContentLength = bytes.Length;

            request.Method = "POST";
            Stream requestStream = request.GetRequestStream();
            requestStream.Write(bytes, 0, bytes.Length);

            // Closing the request stream completes the body before GetResponse sends the request
            // and waits for the reply.
            requestStream.Close();

            // GetResponse throws WebException for error statuses. The null return below therefore
            // covers only non-error statuses other than 200, such as 201 or 204.
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;

            if (response.StatusCode == HttpStatusCode.OK)
                return new StreamReader(response.GetResponseStream()).ReadToEnd();
            else
                return null;
        }
    }

}
