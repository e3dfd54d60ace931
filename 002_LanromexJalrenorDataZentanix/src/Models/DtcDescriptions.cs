/*
 * Maps a localized set of diagnostic trouble code texts: the root's langcode and countrycode
 * attributes, and one Dtc per repeated dtc element, each holding only string attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    [Serializable]
    [XmlRoot(ElementName = "diagnostic-trouble-codes", Namespace = "http://www.odyssey.lanromex.com/diagnostics/DTC")]
    public class DtcDescriptions {
        [XmlAttribute("langcode")]
        public string LangCode { get; set; }

        [XmlAttribute("countrycode")]
        public string CountryCode { get; set; }
        
        [XmlElement(ElementName = "dtc")]
        public List<Dtc> Dtcs { get; set; }

        /// <summary>
        /// Dtcs starts empty, so a document with no dtc elements still gives a usable list.
        /// </summary>
        public DtcDescriptions() {
            Dtcs = new List<Dtc>();
        }
    }

    public class Dtc {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("title")]
        public string Title { get; set; }

        [XmlAttribute("specification")]
        public string Specification { get; set; }

        /// <summary>
        /// Bound to the hyphenated display-id attribute name.
        /// </summary>
        [XmlAttribute("display-id")]
        public string DisplayId { get; set; }
    }
}
