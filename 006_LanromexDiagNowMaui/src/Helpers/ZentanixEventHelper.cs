using System.Net.Http.Headers;
using System.Text;
using Lanromex.DiagNow.Maui.EnumMaps;
using Lanromex.Jalrenor.Comms.Domain.Models;
using MetroLog;
using Newtonsoft.Json;

namespace Lanromex.DiagNow.Maui.Helpers
{
    /// <summary>
    /// Sends the app's usage events (a tool's start and exit) and its error-log feedback to the
    /// Zentanix event services under zentanix_url (/events, /feedback/errorlog), with the signed-in
    /// user's token. Each is sent in the background: a failure is logged, the caller goes on.
    /// </summary>
    public class ZentanixEventHelper
    {
        private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(ZentanixEventHelper));
        private static readonly HttpClient Client = new HttpClient();

        public static ZentanixEventHelper Instance { get; } = new ZentanixEventHelper();

        /// <summary>
        /// An event of the tool appId (its title when given) on the loaded vehicle.
        /// </summary>
        public void SendEvent(string eventType, tacticType tactic, applicationStateType state, string appId, string title = null)
        {
            Send("/events", new
            {
                eventType,
                tactic = tactic.ToString(),
                state = state.ToString(),
                appId,
                title,
                vin = VirtualNetwork.Instance?.VehicleInformation?.Vin,
                timestamp = DateTime.UtcNow
            });
        }

        /// <summary>
        /// An error report (the error's details and the trace) under its id.
        /// </summary>
        public void SendApplicationErrorLogFeedback(string text, string errorId)
        {
            Send("/feedback/errorlog", new { errorId, text });
        }

        private static void Send(string path, object body)
        {
            var url = ServiceSettings.Zentanix(path);
            var token = App.User?.SecuredToken;
            var json = JsonConvert.SerializeObject(body);
            Task.Run(async () =>
            {
                try
                {
                    using var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
                    if (!string.IsNullOrEmpty(token))
                        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    using var response = await Client.SendAsync(request);
                    response.EnsureSuccessStatusCode();
                }
                catch (Exception ex)
                {
                    Log.Error($"Sending to {path} failed", ex);
                }
            });
        }
    }
}
