/*
 * Declares one asynchronous call that turns a token request into a token response.
 */
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
    public interface IAdfsAuthenticationClient
    {
        Task<AdfsTokenResponse> GetTokenResponse(AdfsTokenRequest request);
    }
}
