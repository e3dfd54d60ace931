/*
 * Trades an identity-provider access token for a CAT token by posting it as JSON to the service's
 * cat-with-b2c-access-token endpoint. The Application-Id header identifies the caller, and the
 * response body is deserialized into CatTokenResponse.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Fma.Services.Models;
using Newtonsoft.Json;

namespace Lanromex.Jalrenor.Data.Fma.Services.Clients
{
    public class CatBundleClient
    {
        private string _serviceUrl;

        public CatBundleClient(string serviceUrl)
        {
            _serviceUrl = serviceUrl;
        }

        public async Task<CatTokenResponse> GetCatBundle(string applicationId, string accessToken)
        {
            // With cookies off, the handler neither stores nor sends cookies, so only the explicit
            // headers and body reach the service.
            var httpClient = new HttpClient(new HttpClientHandler { UseCookies = false });
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(_serviceUrl + "/api/token/v2/cat-with-b2c-access-token"),
                Headers =
                {
                    { "Application-Id", applicationId }
                },
                Content = new StringContent(JsonConvert.SerializeObject(new CatTokenRequest
                    { IdpToken = accessToken }),
                    Encoding.UTF8, "application/json")
            };

            using (var response = await httpClient.SendAsync(httpRequestMessage))
            {
                // A non-success status throws HttpRequestException before the body is parsed, so
                // callers never get a half-filled response object.
                response.EnsureSuccessStatusCode();

                return JsonConvert.DeserializeObject<CatTokenResponse>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
