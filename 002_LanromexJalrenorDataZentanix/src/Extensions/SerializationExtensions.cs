using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Extensions
{
    /// <summary>
    /// Reads the XML and "key=value" properties files of the base data and the services.
    /// </summary>
    public static class SerializationExtensions
    {
        public static T DeserializeFromFilePath<T>(this string path)
        {
            using (var stream = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public static T XmlDeserializeFromString<T>(this string xml)
        {
            using (var reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        public static Dictionary<string, string> DeserializePropertiesFromFile(this string path)
        {
            using (var reader = new StreamReader(path))
                return ReadProperties(reader);
        }

        /// <summary>
        /// Reads a properties file embedded in this assembly; throws FileNotFoundException when no
        /// resource has that name.
        /// </summary>
        public static Dictionary<string, string> DeserializePropertiesFromEmbededResource(this string resourceName)
        {
            var stream = typeof(SerializationExtensions).Assembly.GetManifestResourceStream(resourceName)
                ?? throw new FileNotFoundException("Embedded resource not found", resourceName);
            using (var reader = new StreamReader(stream))
                return ReadProperties(reader);
        }

        /// <summary>
        /// One "key=value" per line; blank lines and lines starting with # or ! are skipped.
        /// </summary>
        private static Dictionary<string, string> ReadProperties(TextReader reader)
        {
            var properties = new Dictionary<string, string>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                var separator = line.IndexOf('=');
                if (line.Length == 0 || line[0] == '#' || line[0] == '!' || separator < 0)
                    continue;
                properties[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }
            return properties;
        }
    }
}
