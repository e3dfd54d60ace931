/*
 * Posts an outcode request in a SOAP envelope through SoapServiceClient and returns the reply body
 * that holds the incode. The request carries the Zentanix token as Bearer and the key token in
 * keytoken.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Services.Clients
{
    /// <summary>
    /// Asks the vehicle security service for the incode that answers a module's outcode.
    /// </summary>
    public class SecurityTypeClient : ISecurityTypeClient
    {
        private readonly string _serviceUrl;

        public SecurityTypeClient(string serviceUrl)
        {
            _serviceUrl = serviceUrl;
        }

        public Task<GetSecurityCodeResponseType> GetSecurityCode(GetSecurityCodeRequestType getSecurityCodeRequestType, string securedToken, string keyToken)
        {
            // A 401 or 403 reply throws UnauthorizedAccessException and other failures throw
            // ResponseErrorException; a null keyToken is simply not sent.
            return SoapServiceClient.PostAsync<GetSecurityCodeRequestType, GetSecurityCodeResponseType>(_serviceUrl, getSecurityCodeRequestType,
                new Dictionary<string, string> { { "Authorization", "Bearer " + securedToken }, { "keytoken", keyToken } });
        }
    }
}
