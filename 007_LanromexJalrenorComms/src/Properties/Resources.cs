using System.IO;

namespace Lanromex.Jalrenor.Comms.Properties
{
    /// <summary>
    /// The files of Resources/, embedded under their file names, read by the names the code uses.
    /// </summary>
    internal static class Resources
    {
        internal static string rdsModuleAcronyms => ReadText("rdsModuleAcronyms.json");

        internal static string rdsPartNumberMappings => ReadText("rdsPartNumberMappings.json");

        internal static string rds_did_list => ReadText("rds_did_list.json");

        /// <summary>
        /// The dongle's firmware image; the file here is a blank placeholder.
        /// </summary>
        internal static byte[] firmware
        {
            get
            {
                using (var stream = Open("firmware.bin"))
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
        }

        private static Stream Open(string name) => typeof(Resources).Assembly.GetManifestResourceStream(name);

        private static string ReadText(string name)
        {
            using (var reader = new StreamReader(Open(name)))
                return reader.ReadToEnd();
        }
    }
}
