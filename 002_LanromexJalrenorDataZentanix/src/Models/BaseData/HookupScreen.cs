/*
 * Maps a hook-up-screen XML element for XmlSerializer. Its three attributes become strings, and
 * each para child becomes one list entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models.BaseData
{
    [Serializable]
    [XmlRoot(ElementName = "hook-up-screen", Namespace = "http://www.odyssey.lanromex.com/diagnostics/HookupScreen")]
    public class HookupScreen
    {
        [XmlAttribute("countrycode")]
        public string CountryCode { get; set; }

        [XmlAttribute("langcode")]
        public string LangCode { get; set; }

        [XmlAttribute("uid")]
        public string Uid { get; set; }

        /// <summary>
        /// Para elements match only in the CommonAuthoring namespace, so para elements left in the
        /// root's namespace are skipped.
        /// </summary>
        [XmlElement(ElementName = "para", Namespace = "http://www.odyssey.lanromex.com/diagnostics/CommonAuthoring")] 
        public List<string> Para { get; set; }

    }

}
