/*
 * Records a user's acceptance of a consent type and version by POSTing it as JSON, with the
 * country and language from construction in the query string. ConsentInfo is the body shape. Its
 * lower-case property names become the JSON field names, because it is serialized with default
 * Newtonsoft settings.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Newtonsoft.Json;

namespace Lanromex.Jalrenor.Data.Zentanix.Services.Clients
{
    public class UserConsentClient : IUserConsentClient
    {


        private readonly string _serviceUrl;
        private readonly string _country;
        private readonly string _lang;

        public UserConsentClient(string serviceUrl, string country, string lang)
        {
            _serviceUrl = serviceUrl;
            _country = country;
            _lang = lang;
        }

        /// <summary>
        /// Completes normally only when the server accepts the consent; a rejection or a failed
        /// request reaches the caller as an exception.
        /// </summary>
        public async Task SubmitUserConsent(string consentType, double versionNumber, string securedToken)
        {
            var consentInfo = new ConsentInfo()
            {
                consentType = consentType,
                consentTypeVersion = versionNumber
            };

            // A new client with cookies off is built on each call, so no cookie from an earlier
            // call is sent.
            HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false });
            // For example, country US and lang en give base?country=US&lang=en. The values are not
            // URL-encoded.
            Uri uri = new Uri(_serviceUrl + "?country=" + _country + "&lang=" + _lang);
            var request = new HttpRequestMessage()
            {
                Method = HttpMethod.Post,
                RequestUri = uri,
                Headers = { { "Authorization", "Bearer " + securedToken } },
                Content = new StringContent(JsonConvert.SerializeObject(consentInfo))
                {
                    Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                }
            };

            try
            {
                var httpResponseMessage = await client.SendAsync(request);

                if (httpResponseMessage != null)
                {
                    httpResponseMessage.EnsureSuccessStatusCode();
                }
            }
            catch
            {
                // The caller must not take an unrecorded consent for a recorded one.
                throw;
            }
        }
    }

    internal class ConsentInfo
    {
        public string consentType { get; set; }
        public double consentTypeVersion { get; set; }
    }
}
