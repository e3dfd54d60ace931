/*
 * Wraps two token clients: an ADFS client for identity tokens and a Zentanix authorization client
 * for access tokens. The authorization methods differ only in which token they pass to
 * GetTokenAsync: an identity token, an aftermarket token, or neither. The dealer Entra call
 * forwards its four values unchanged.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Services.AuthorizationService;
using Lanromex.Jalrenor.Data.Zentanix.Services.Clients;
using System;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class AuthenticationRepository : IAuthenticationRepository
    {
        private readonly AdfsAuthenticationClient adfsAuthenticationService;
        private readonly ZentanixAuthorizationClient authorizationClient;

        public AuthenticationRepository(string adfsAuthEndpoint, string zentanixAuthEndpoint,string zentanixEntraEndPoint)
        {
            adfsAuthenticationService = new AdfsAuthenticationClient(adfsAuthEndpoint);
            authorizationClient = new ZentanixAuthorizationClient(zentanixAuthEndpoint, zentanixEntraEndPoint);
        }

        public async Task<AdfsTokenResponse> GetAdfsToken(AdfsTokenRequest tokenRequest)
        {
            return await adfsAuthenticationService.GetTokenResponse(tokenRequest);
        }

        public async Task<GetTokenResponseType> GetAuthenticationToken(string identityToken, GetTokenRequestType tokenRequestType)
        {
            // Dealer path: the identity token fills the second argument of GetTokenAsync, and the
            // aftermarket slot is null.
            return await authorizationClient.GetTokenAsync(tokenRequestType, identityToken, null);
        }

        public async Task<GetTokenResponseType> GetAftermarketAuthenticationToken(string catToken, GetTokenRequestType tokenRequestType)
        {
            // Aftermarket path: the given token fills the third argument, and the identity slot is
            // null.
            return await authorizationClient.GetTokenAsync(tokenRequestType, null, catToken);
        }

        public async Task<GetTokenResponseType> GetAftermarketAuthenticationToken(GetTokenRequestType tokenRequestType)
        {
            // Overload for callers with no token. Both token arguments are null, so only the
            // request object reaches the client.
            return await authorizationClient.GetTokenAsync(tokenRequestType, null, null);
        }
        public async Task<string> GetDealerEntraZentanixTokenAsync(string appVersion, string authToken, string timeStamp, string Nonce)
        {
            // appVersion, authToken, timeStamp and Nonce are passed in this order, and the client
            // returns the token as a string.
            return await authorizationClient.GetDealerEntraZentanixTokenAsync(appVersion, authToken, timeStamp, Nonce);
        }
    }
}
