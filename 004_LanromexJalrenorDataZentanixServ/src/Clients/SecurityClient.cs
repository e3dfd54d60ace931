/*
 * Posts a seed-key request in a SOAP envelope through SoapServiceClient and returns the reply's
 * envelope body. The request sends the Zentanix token as Bearer and the key token in a keytoken
 * header.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Services.Clients
{
    /// <summary>
    /// Asks the vehicle security service for the key that answers a module's seed.
    /// </summary>
    public class SecurityClient : ISecurityClient
    {
        private readonly string _serviceUrl;

        public SecurityClient(string serviceUrl)
        {
            _serviceUrl = serviceUrl;
        }

        public Task<GetSecurityLevelResponseType> GetSecurityLevel(GetSecurityLevelRequestType getSecurityLevelRequestType, string securedToken, string keyToken)
        {
            // A null keyToken drops only the keytoken header; failures throw as SoapServiceClient
            // decides.
            return SoapServiceClient.PostAsync<GetSecurityLevelRequestType, GetSecurityLevelResponseType>(_serviceUrl, getSecurityLevelRequestType,
                new Dictionary<string, string> { { "Authorization", "Bearer " + securedToken }, { "keytoken", keyToken } });
        }
    }
}
