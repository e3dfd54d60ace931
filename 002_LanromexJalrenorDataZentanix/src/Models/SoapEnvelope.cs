/*
 * XmlSerializer wrapper: the SOAP 1.1 Envelope root, with the Body element serialized as T.
 */
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    [XmlRoot(Namespace = "http://schemas.xmlsoap.org/soap/envelope/", ElementName = "Envelope")]
    public class SoapEnvelope<T>
    {
        [XmlElement(ElementName = "Body")]
        public T Body { get; set; }
    }
}
