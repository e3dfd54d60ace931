using Lanromex.Jalrenor.Data.Zentanix.Exceptions;
using Lanromex.Jalrenor.Data.Zentanix.Extensions;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Lanromex.Jalrenor.Data.Zentanix.Services.Clients
{
    /// <summary>
    /// Posts a request model in a SOAP envelope and returns the body of the reply's envelope. A 401
    /// or 403 reply becomes UnauthorizedAccessException, any other failure ResponseErrorException,
    /// each with the message of the service's fault.
    /// </summary>
    internal static class SoapServiceClient
    {
        public static async Task<TResponse> PostAsync<TRequest, TResponse>(string serviceUrl, TRequest body, Dictionary<string, string> headers)
        {
            HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false });

            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(serviceUrl),
                Content = new StringContent(SoapEnvelopeExtensions.Serialize(body), Encoding.UTF8, "text/xml")
            };
            // A token the caller does not have (null) is left out rather than sent empty.
            foreach (var header in headers.Where(h => h.Value != null))
            {
                request.Headers.Add(header.Key, header.Value);
            }

            using (var response = await client.SendAsync(request))
            {
                var content = await response.Content.ReadAsStringAsync();

                if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw new UnauthorizedAccessException(FaultMessage(content) ?? response.ReasonPhrase);
                }
                else if (!response.IsSuccessStatusCode)
                {
                    throw new ResponseErrorException(new ResponseError
                    {
                        Timestamp = DateTime.UtcNow,
                        Status = (int)response.StatusCode,
                        Error = response.ReasonPhrase,
                        Message = FaultMessage(content) ?? response.ReasonPhrase,
                        Path = request.RequestUri.AbsolutePath
                    }, null);
                }

                return content.XmlDeserializeFromString<SoapEnvelope<TResponse>>().Body;
            }
        }

        /// <summary>
        /// The "message" of the fault in the reply's envelope, or null when the reply holds none.
        /// </summary>
        private static string FaultMessage(string content)
        {
            try
            {
                return XDocument.Parse(content).Descendants().FirstOrDefault(e => e.Name.LocalName == "message")?.Value;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
