/*
 * Forwards application-manifest requests to an AppPackagingClient built from the given service
 * URL, and keeps the latest response.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Services.Clients;
using System;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class AppPackagingRepository : IAppPackagingRepository
    {
        public AppPackagingClient appClient;
        private GetApplicationManifestResponse _appPackagingResult;

        /// <summary>
        /// Holds the last response from GetAppPackagingResponse. It is overwritten on every call
        /// and stays null until one completes.
        /// </summary>
        public GetApplicationManifestResponse appPackagingResult { get => _appPackagingResult; set => _appPackagingResult = value; }

        public AppPackagingRepository(string serviceUrl)
        {
            appClient = new AppPackagingClient(serviceUrl);
        }

        public async Task<GetApplicationManifestResponse> GetAppPackagingResponse(GetApplicationManifestRequestType request, string securedToken)
        {
            // The secured token is passed through unchanged, and the response is stored before it
            // is returned.
            appPackagingResult = await appClient.GetAppPackagingResponse(request, securedToken);
            return appPackagingResult;
        }


    }
}
