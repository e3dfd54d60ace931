/*
 * Declares an asynchronous manifest fetch that takes a request and a token string, plus a settable
 * property that can hold such a response.
 */
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
    public interface IAppPackagingRepository
    {
        GetApplicationManifestResponse appPackagingResult { get; set; }
        Task<GetApplicationManifestResponse> GetAppPackagingResponse(GetApplicationManifestRequestType request, string securedToken);
    }
}
