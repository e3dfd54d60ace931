/*
 * Maps one localized status-byte description: country, language and uid attributes, a title
 * element, and its para paragraphs as plain strings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    [Serializable]
    [XmlRoot(ElementName = "status-byte-description", Namespace = "http://www.odyssey.lanromex.com/diagnostics/DTCStatusByteDescription")]
    public class DtcSbDescription {
        [XmlAttribute("countrycode")]
        public string CountryCode { get; set; }

        [XmlAttribute("langcode")]
        public string LangCode { get; set; }

        [XmlAttribute("uid")]
        public string Uid { get; set; }

        [XmlElement(ElementName = "title")]
        public string Title { get; set; }

        /// <summary>
        /// Para elements are matched in a different XML namespace from the root, so paragraphs
        /// written in the root's namespace would not be read.
        /// </summary>
        [XmlElement(ElementName = "para", Namespace = "http://www.odyssey.lanromex.com/diagnostics/CommonAuthoring")]
        public List<string> Para { get; set; }

        public DtcSbDescription() {
            Para = new List<string>();
        }
    }
}
