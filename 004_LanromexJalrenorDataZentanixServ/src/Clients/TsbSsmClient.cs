/*
 * Fetches the article list for one vehicle with a GET request and turns the XML reply into an
 * ArticleSerilizationHelper. The base URL, country and language are fixed at construction, and the
 * VIN and bearer token come with each call.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Extensions;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Services.Clients
{
    public class TsbSsmClient : ITsbSsmClient
    {

        private readonly string _serviceUrl;
        private readonly string _country;
        private readonly string _lang;

        public TsbSsmClient(string serviceUrl, string country, string lang)
        {
            _serviceUrl = serviceUrl;
            _country = country;
            _lang = lang;
        }

        public async Task<ArticleSerilizationHelper> GetArticles(string vin, string securedToken)
        {
            // Cookies are turned off, so no stored cookie is attached to the request.
            HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false });

            // The path joins the base, VIN, country and language with slashes, with no escaping.
            // For example, VIN V1, country US and lang en give base/V1/US/en.
            Uri uri = new Uri(_serviceUrl + "/" + vin + "/" + _country + "/" + _lang);

            var request = new HttpRequestMessage()
            {
                Method = HttpMethod.Get,
                RequestUri = uri,
                Headers = { { "Authorization", "Bearer " + securedToken } },
            };

            try
            {
                var httpResponseMessage = await client.SendAsync(request);

                if (httpResponseMessage != null)
                {
                    httpResponseMessage.EnsureSuccessStatusCode();

                    return (await httpResponseMessage.Content.ReadAsStringAsync()).XmlDeserializeFromString<ArticleSerilizationHelper>();
                }
            }
            catch (Exception)
            {
            }

            // A send failure, a parse failure and a non-success status all end here, because
            // EnsureSuccessStatusCode throws into the empty catch. Callers therefore see null in
            // each case.
            return null;
        }
    }
}
