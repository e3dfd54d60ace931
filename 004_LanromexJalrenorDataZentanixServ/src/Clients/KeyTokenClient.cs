/*
 * Calls two REST endpoints under one base URL with the Zentanix token as Bearer: a JSON post that
 * returns a key token, and a GET of the SERMI country list. Both go through Send, which turns a
 * failed status or a failed send into null instead of an exception.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Services.Clients
{
    /// <summary>
    /// Requests NASTF key tokens ({serviceUrl}/keytoken) and the SERMI country list
    /// ({serviceUrl}/sermi/countries). Both return null on every failure, which the NASTF login
    /// treats as refused credentials.
    /// </summary>
    public class KeyTokenClient : IKeyTokenClient
    {
        private readonly string _serviceUrl;

        public KeyTokenClient(string serviceUrl)
        {
            _serviceUrl = serviceUrl;
        }

        /// <summary>
        /// Posts the request as JSON; the reply's body is the key token.
        /// </summary>
        public async Task<string> RequestKeyToken(KeyTokenRequest request, string securedToken)
        {
            // Newtonsoft writes the properties under their C# names, e.g. UserName and VIN.
            var content = new StringContent(JsonConvert.SerializeObject(request))
            {
                Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
            };

            return await Send(HttpMethod.Post, "/keytoken", content, securedToken);
        }

        public async Task<List<string>> RequestSERMICountries(string securedToken)
        {
            var json = await Send(HttpMethod.Get, "/sermi/countries", null, securedToken);

            // Null when Send failed; a literal null body or a reply without Countries gives null
            // too.
            return json == null ? null : JsonConvert.DeserializeObject<SermiCountries>(json)?.Countries?.ToList();
        }

        private async Task<string> Send(HttpMethod method, string path, HttpContent content, string securedToken)
        {
            // A new client per call, with cookies off, so calls share no connection or cookie
            // state.
            HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false });

            var request = new HttpRequestMessage
            {
                Method = method,
                RequestUri = new Uri(_serviceUrl + path),
                Headers = { { "Authorization", "Bearer " + securedToken } },
                Content = content
            };

            try
            {
                using (var response = await client.SendAsync(request))
                {
                    response.EnsureSuccessStatusCode();

                    return await response.Content.ReadAsStringAsync();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
