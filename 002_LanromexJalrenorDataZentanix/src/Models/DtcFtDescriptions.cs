/*
 * Maps a localized list of DTC failure types: language and country attributes on the root, and one
 * FailureType with id, title and specification for each failure-type element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    [Serializable]
    [XmlRoot(ElementName = "dtc-failure-types", Namespace = "http://www.odyssey.lanromex.com/diagnostics/DTC/FailureTypes")]
    public class DtcFtDescriptions {
        [XmlAttribute("langcode")]
        public string LangCode { get; set; }

        [XmlAttribute("countrycode")]
        public string CountryCode { get; set; }

        [XmlElement(ElementName = "failure-type")]
        public List<FailureType> FailureTypes { get; set; }

        /// <summary>
        /// FailureTypes starts empty, so a document without failure-type elements yields an empty
        /// list instead of null.
        /// </summary>
        public DtcFtDescriptions() {
            FailureTypes = new List<FailureType>();
        }
    }

    public class FailureType {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("title")]
        public string Title { get; set; }

        [XmlAttribute("specification")]
        public string Specification { get; set; }
    }
}
