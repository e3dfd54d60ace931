/*
 * Public-field classes for a vehicle model submission reply: the response holds a Status with
 * separate EVIS and GIVIS results, each carrying message, success and text.
 */
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    public class EVIS
    {
        public string message;
        public bool success;
        public string text;
    }

    public class GIVIS
    {
        public string message;

        public bool success;

        public string text;
    }

    public class Status
    {
        public EVIS EVIS;

        public GIVIS GIVIS;
    }

    public class SubmitVehicleModelResponse
    {
        public Status Status;
        public string xmlns;
        public string ns2;
        public string text;
    }
}
