using System.IO;
using System.Xml.Serialization;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Extensions
{
    public static class SoapEnvelopeExtensions
    {
        /// <summary>
        /// Returns the XML text of a SOAP 1.1 envelope whose Body holds the given object.
        /// </summary>
        public static string Serialize<T>(T body)
        {
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(SoapEnvelope<T>)).Serialize(writer, new SoapEnvelope<T> { Body = body }, namespaces);
                return writer.ToString();
            }
        }
    }
}
