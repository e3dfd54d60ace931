using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    /// <summary>
    /// The base data manifest (the "*FDRSManifest.xml" file in Settings.BaseDataLocation); each
    /// resource it lists is stored beside it as "{ID}.{Type}".
    /// </summary>
    [XmlRoot("Manifest")]
    public class Manifest
    {
        [XmlArray("ApplicationResources")]
        [XmlArrayItem("ApplicationResource")]
        public List<ApplicationResource> ApplicationResources { get; set; }

        public Manifest()
        {
            ApplicationResources = new List<ApplicationResource>();
        }
    }

    public class ApplicationResource
    {
        public string ID { get; set; }

        public Type Type { get; set; }
    }

    /// <summary>
    /// Kind of a base data resource; the member name is also the resource file's extension.
    /// </summary>
    public enum Type
    {
        Acronyms,
        DtcDescriptions,
        FtDescription,
        StatusByteMap,
        StatusByteDescription,
        HookupScreen,
        MasterDidList2,
        MasterModuleList,
        Properties
    }
}
