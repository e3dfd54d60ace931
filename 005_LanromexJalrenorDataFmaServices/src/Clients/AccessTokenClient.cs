/*
 * Exchanges an OAuth authorization code for tokens by posting a form-encoded authorization_code
 * grant, with the PKCE code verifier and the configured redirect URI, to the token endpoint. A 403
 * becomes UnauthorizedAccessException, any other failure status throws from
 * EnsureSuccessStatusCode, and a success body is deserialized into TokenResponse.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Fma.Services.Models;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net;


namespace Lanromex.Jalrenor.Data.Fma.Services.Clients
{
    public class AccessTokenClient
    {
        private string _serviceUrl;
        /// <summary>
        /// Sent as redirect_uri, which OAuth requires to match the redirect URI used in the
        /// authorization request.
        /// </summary>
        private string _callbackUrl;

        public AccessTokenClient(string serviceUrl, string callbackUrl)
        {
            _serviceUrl = serviceUrl;
            _callbackUrl = callbackUrl;
        }

        public async Task<TokenResponse> GetAccessTokenResponse(string code, string codeVerifier, string clientId)
        {
            var client = new HttpClient();
            var content = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "grant_type", "authorization_code" },
                { "code", code },
                { "redirect_uri", _callbackUrl },
                { "code_verifier", codeVerifier },
                { "client_id", clientId },
            });

            var response = await client.PostAsync(_serviceUrl, content);
            // Checked before EnsureSuccessStatusCode so a 403 surfaces as its own exception type
            // instead of HttpRequestException.
            if (response.StatusCode == HttpStatusCode.Forbidden)
            {
                throw new UnauthorizedAccessException();
            }

            var jsonResponse = await response.Content.ReadAsStringAsync();
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<TokenResponse>(jsonResponse);

        }
    }
}
