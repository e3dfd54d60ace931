/*
 * Fetches a vehicle's module and network layout by POSTing the VIN and user details as a form,
 * then normalizes the physical network names in the JSON reply. GetVehicleNetwork sends the
 * request and turns 500 and 401 replies into exceptions. It then passes each physical network name
 * and each module's network name through FixNetworkName, so both lists use the same form. The
 * constructor that takes a handler keeps one HttpClient for all calls, while the other leads to a
 * new client per call.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Exceptions;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Services.Clients
{
    public class VehicleNetworkClient : IVehicleNetworkClient
    {
        private readonly string _serviceUri;
        private readonly string _userId;
        private readonly string _userType;
        private readonly string _country;
        private readonly string _lang;
        /// <summary>
        /// Set only by the handler constructor. When it is null, GetVehicleNetwork builds its own
        /// client.
        /// </summary>
        private HttpClient _client;

        public VehicleNetworkClient(string serviceUri, string userId, string userType, string country, string lang)
        {
            _serviceUri = serviceUri;
            _userId = userId;
            _userType = userType;
            _country = country;
            _lang = lang;
        }

        public VehicleNetworkClient(string serviceUri, string userId, string userType, string country, string lang, HttpMessageHandler handler)
        {
            _serviceUri = serviceUri;
            _userId = userId;
            _userType = userType;
            _country = country;
            _lang = lang;
            _client = new HttpClient(handler);
        }

        public async Task<VehicleNetwork> GetVehicleNetwork(string vin, string securedToken)
        {
            var client = _client ?? new HttpClient(new HttpClientHandler { UseCookies = false });

            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(_serviceUri),
                Headers = { { "Authorization", "Bearer " + securedToken } , { "audience", "setmobile" },
                    { "dealercode", "USA4LANROMEX" }, 
                    { "username", _userId }, 
                    { "usertype", _userType } },
                Content = new FormUrlEncodedContent(new Dictionary<string, string>
                    {{"vin", vin},
                    { "userId", _userId },
                    { "userType", _userType },
                    { "languageCode", _lang },
                    { "countryCode", _country } })
            };

            using (var response = await client.SendAsync(request))
            {

                // A 500 reply body is read as a ResponseError and carried in a
                // ResponseErrorException. A 401 becomes an UnauthorizedAccessException with that
                // error's Message. Other failure statuses fall to EnsureSuccessStatusCode and
                // throw HttpRequestException.
                if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                {
                    throw new ResponseErrorException(JsonConvert.DeserializeObject<ResponseError>(await response.Content.ReadAsStringAsync()), null);
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedAccessException(JsonConvert.DeserializeObject<ResponseError>(await response.Content.ReadAsStringAsync()).Message);
                }


                response.EnsureSuccessStatusCode();

                try
                {
                    var vehicleNetwork = JsonConvert.DeserializeObject<VehicleNetwork>(await response.Content.ReadAsStringAsync());
                    if (vehicleNetwork != null)
                    {
                        List<Network> physicalNetworksTemp = new List<Network>();
                        // Physical networks are deduplicated by normalized name, and the first one
                        // wins. For example, "HS-CAN 1" and "HS CAN1" both become "HSCAN1", so
                        // only the first is kept, renamed to "HSCAN1".
                        foreach (var physNetwork in vehicleNetwork.PhysicalNetworks)
                        {
                            string fixedPhysNetworkName = FixNetworkName(physNetwork.Name);
                            if (!physicalNetworksTemp.Any(x => x.Name == fixedPhysNetworkName))
                            {
                                physNetwork.Name = fixedPhysNetworkName;
                                physicalNetworksTemp.Add(physNetwork);
                            }
                        }
                        vehicleNetwork.PhysicalNetworks = physicalNetworksTemp;
                        foreach (var module in vehicleNetwork.Modules)
                        {
                            // Modules keep their own network objects. Only their names are
                            // normalized with the same rule, so they match the deduplicated list
                            // by name.
                            module.PhysicalNetwork.Name = FixNetworkName(module.PhysicalNetwork.Name);
                        }
                    }
                    return vehicleNetwork;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Drops everything after the last digit, then strips all characters that are not ASCII
        /// letters or digits. For example, "MS-CAN 2 (Body)" has its last digit at index 7, which
        /// gives "MS-CAN 2" and then "MSCAN2". A null name or a name with no digit is returned
        /// unchanged, so "HS-CAN" stays "HS-CAN".
        /// </summary>
        private string FixNetworkName(string physicalNetworkName)
        {
            var done = false;
            if (physicalNetworkName != null)
            {
                var indexB = physicalNetworkName.Length - 1;
                while (!done && indexB >= 0)
                {
                    if (char.IsDigit(physicalNetworkName[indexB]) == true)
                    {
                        done = true;
                    }
                    else
                    {
                        indexB--;
                    }
                }
                if (done == true)
                {
                    return Regex.Replace(physicalNetworkName.Substring(0, indexB + 1), "[^a-zA-Z0-9]", "");
                }
            }

            return physicalNetworkName;
        }
    }
}
