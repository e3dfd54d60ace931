using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Services.Clients;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Services.AuthorizationService
{
    /// <summary>
    /// Gets the Zentanix token (securedToken) that every Zentanix service takes: from user ID and
    /// password, from a dealer's identity token or from an aftermarket CAT token; or from a
    /// dealer's Entra token.
    /// </summary>
    public class ZentanixAuthorizationClient
    {
        private readonly string _authEndpoint;
        private readonly string _entraEndpoint;

        public ZentanixAuthorizationClient(string zentanixAuthEndpoint, string zentanixEntraEndPoint)
        {
            _authEndpoint = zentanixAuthEndpoint;
            _entraEndpoint = zentanixEntraEndPoint;
        }

        /// <summary>
        /// The identity token and the CAT token go in headers of their own, each only when given.
        /// </summary>
        public Task<GetTokenResponseType> GetTokenAsync(GetTokenRequestType request, string identityToken, string catToken)
        {
            return SoapServiceClient.PostAsync<GetTokenRequestType, GetTokenResponseType>(_authEndpoint, request,
                new Dictionary<string, string> { { "identitytoken", identityToken }, { "cattoken", catToken } });
        }

        /// <summary>
        /// Sends the Entra token as the Bearer and the rest as JSON; the reply's body is the token.
        /// </summary>
        public async Task<string> GetDealerEntraZentanixTokenAsync(string appVersion, string authToken, string timeStamp, string nonce)
        {
            HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false });

            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(_entraEndpoint),
                Headers = { { "Authorization", "Bearer " + authToken } },
                Content = new StringContent(JsonConvert.SerializeObject(new { appVersion, timeStamp, nonce }))
                {
                    Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                }
            };

            using (var response = await client.SendAsync(request))
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedAccessException(await response.Content.ReadAsStringAsync());
                }

                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsStringAsync();
            }
        }
    }
}
