/*
 * Declares the token calls an authentication repository offers: an identity provider token,
 * Zentanix tokens from an identity or CAT token, and a dealer Entra exchange.
 */
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
    public interface IAuthenticationRepository
    {
        Task<AdfsTokenResponse> GetAdfsToken(AdfsTokenRequest tokenRequest);
        Task<GetTokenResponseType> GetAuthenticationToken(string identityToken, GetTokenRequestType tokenRequestType);
        Task<GetTokenResponseType> GetAftermarketAuthenticationToken(string catToken, GetTokenRequestType tokenRequestType);
        /// <summary>
        /// Same result type as the overload above, with no CAT token argument.
        /// </summary>
        Task<GetTokenResponseType> GetAftermarketAuthenticationToken(GetTokenRequestType tokenRequestType);
        Task<string> GetDealerEntraZentanixTokenAsync(string appVersion, string authToken, string timeStamp, string Nonce);
    }
}
