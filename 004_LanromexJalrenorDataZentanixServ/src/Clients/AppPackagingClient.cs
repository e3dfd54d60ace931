/*
 * Sends a vehicle's manifest request as a SOAP envelope through SoapServiceClient, with the
 * Zentanix token as Bearer, and returns the reply's envelope body.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Services.Clients
{
    /// <summary>
    /// Fetches a vehicle's application manifest from the packaging service.
    /// </summary>
    public class AppPackagingClient
    {
        private readonly string _serviceUrl;

        public AppPackagingClient(string serviceUrl)
        {
            _serviceUrl = serviceUrl;
        }

        public Task<GetApplicationManifestResponse> GetAppPackagingResponse(GetApplicationManifestRequestType request, string securedToken)
        {
            // This header's value is never null, so SoapServiceClient never drops it, even for a
            // null securedToken.
            return SoapServiceClient.PostAsync<GetApplicationManifestRequestType, GetApplicationManifestResponse>(_serviceUrl, request,
                new Dictionary<string, string> { { "Authorization", "Bearer " + securedToken } });
        }
    }
}
