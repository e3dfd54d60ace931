/*
 * Maps a status-byte mapping for one specification: each status-byte element becomes a StatusByte
 * pairing an id with a proc-uid string, and the list starts empty when none appear.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    [Serializable]
    [XmlRoot(ElementName = "status-byte-mapping", Namespace = "http://www.odyssey.lanromex.com/diagnostics/DTCStatusByteMapping")]
    public class DtcSbMapping {
        [XmlAttribute("specification")]
        public string Specification { get; set; }
        
        [XmlElement(ElementName = "status-byte")]
        public List<StatusByte> StatusBytes { get; set; }

        public DtcSbMapping() {
            StatusBytes = new List<StatusByte>();
        }
    }

    /// <summary>
    /// Both values stay strings, so no numeric parsing of the id happens here.
    /// </summary>
    public class StatusByte {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("proc-uid")]
        public string ProcUid { get; set; }
    }
}
