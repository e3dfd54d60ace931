/*
 * Exposes one shared CommandSerializer and one shared CommandDeserializer through static generic
 * methods, so callers turn commands into bytes and device replies back into objects without
 * creating converters.
 */
namespace Lanromex.Jalrenor.Comms.OpenXC.Converters
{
    public static class CommandConverter
    {
        private static readonly CommandSerializer serializer = new CommandSerializer();
        private static readonly CommandDeserializer deserializer = new CommandDeserializer();

        public static byte[] Serialize<T>(T arg)
        {
            return serializer.Serialize(arg);
        }

        public static T Deserialize<T>(byte[] arg)
        {
            return deserializer.Deserialize<T>(arg);
        }
    }
}
