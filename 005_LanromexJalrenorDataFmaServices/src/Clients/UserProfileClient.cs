/*
 * Fetches the signed-in user's profile from the service's users/me lookup, requesting only the
 * identifiers profile group. The caller's application id and auth token travel as headers, and a
 * non-success status throws before the JSON body is deserialized into UserProfileResponse.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Fma.Services.Models;
using Newtonsoft.Json;

namespace Lanromex.Jalrenor.Data.Fma.Services.Clients
{
    public class UserProfileClient
    {
        private string _serviceUrl;
        public UserProfileClient(string serviceUrl)
        {
            _serviceUrl = serviceUrl;
        }

        public async Task<UserProfileResponse> GetUserProfile(string applicationId, string authToken)
        {
            var httpClient = new HttpClient(new HttpClientHandler { UseCookies = false });
            var httpRequestMessage = new HttpRequestMessage
            {

                Method = HttpMethod.Get,
                RequestUri = new Uri(_serviceUrl + "/api/user-profile-lookup/v1/users/me?profileGroups=identifiers"),
                Headers =
                {
                    { "Application-Id", applicationId },
                    { "Auth-Token", authToken }
                }
            };

            using (var response = await httpClient.SendAsync(httpRequestMessage))
            {
                response.EnsureSuccessStatusCode();

                return JsonConvert.DeserializeObject<UserProfileResponse>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
