/*
 * Exchanges a dealer's user name and password for tokens at an OAuth2 token endpoint using the
 * password grant, and returns the JSON reply as AdfsTokenResponse. Each call makes a new
 * HttpClient with cookies off, so no cookie state carries from one sign-in to the next.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Services.Clients
{
    /// <summary>
    /// Signs a dealer in at the identity provider's OAuth2 token endpoint (password grant).
    /// </summary>
    public class AdfsAuthenticationClient : IAdfsAuthenticationClient
    {
        private readonly string _serviceUrl;

        public AdfsAuthenticationClient(string serviceUrl)
        {
            _serviceUrl = serviceUrl;
        }

        /// <summary>
        /// A refused sign-in (400 or 401) becomes UnauthorizedAccessException with the provider's
        /// error description.
        /// </summary>
        public async Task<AdfsTokenResponse> GetTokenResponse(AdfsTokenRequest request)
        {
            HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false });

            // Form-encoded fields as the token endpoint reads them; the openid scope asks for the
            // id_token that AdfsTokenResponse.IdToken maps.
            var content = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "grant_type", "password" },
                { "client_id", request.ClientId },
                { "username", request.UserName },
                { "password", request.Password },
                { "resource", request.Resource },
                { "scope", "openid" }
            });

            using (var response = await client.PostAsync(_serviceUrl, content))
            {
                // Read before the status check, since a refusal's message comes from this body.
                var json = await response.Content.ReadAsStringAsync();

                if (response.StatusCode == HttpStatusCode.BadRequest || response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // A refusal body that is not JSON makes JObject.Parse throw its own exception;
                    // one without error_description gives a null message.
                    throw new UnauthorizedAccessException((string)JObject.Parse(json)["error_description"]);
                }

                // Any other failure status, e.g. 500, throws HttpRequestException here.
                response.EnsureSuccessStatusCode();

                return JsonConvert.DeserializeObject<AdfsTokenResponse>(json);
            }
        }
    }
}
