/*
 * Maps a localized acronym list for XmlSerializer: the root's langcode and countrycode attributes
 * become strings, and every repeated acro child becomes one Acronym in Acros, in document order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    [Serializable]
    [XmlRoot(ElementName = "acronyms", Namespace = "http://www.odyssey.lanromex.com/Acronyms")]
    public class Acronyms {
        [XmlAttribute("langcode")]
        public string LangCode { get; set; }

        [XmlAttribute("countrycode")]
        public string CountryCode { get; set; }

        [XmlElement(ElementName = "acro")]
        public List<Acronym> Acros;

        /// <summary>
        /// Starting Acros empty means a document without acro elements yields an empty list, not
        /// null.
        /// </summary>
        public Acronyms() {
            Acros = new List<Acronym>();
        }

    }

    public class Acronym {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("title")]
        public string Title { get; set; }
    }

}
