/*
 * Maps repeated namespaced parameter elements, with no wrapping element, to a list of Parameter
 * objects for XmlSerializer.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    public class ParameterSet
    {
        [XmlElement(ElementName = "parameter", Namespace = "http://www.odyssey.lanromex.com/diagnostics/Parameters")]
        public List<Parameter> Parameters { get; set; }
            
        public ParameterSet()
        {
            // Starts empty, so a new instance has a non-null list even when no parameter element
            // is read.
            Parameters = new List<Parameter>();   
        }
    }
}
