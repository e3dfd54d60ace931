/*
 * Newtonsoft.Json shape for an error body with timestamp, status, error, message and path; Status
 * stays 0 and the strings stay null when a key is missing.
 */
using Newtonsoft.Json;
using System;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    public class ResponseError
    {
        [JsonProperty("timestamp")]
        public DateTime Timestamp { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }
    }
}
