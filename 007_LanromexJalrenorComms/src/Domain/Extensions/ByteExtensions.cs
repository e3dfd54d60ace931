/*
 * Extension methods that turn a byte array into either an uppercase hex string or decoded text,
 * returning null for a null array.
 */
using System;
using System.Linq;
using System.Text;

namespace Lanromex.Jalrenor.Comms.Domain.Extensions
{
    public static class ByteExtensions
    {
        public static string ConvertToHexString(this byte[] source)
        {
            if(source == null)
            {
                return null;
            }

            // BitConverter writes bytes as dash-separated uppercase pairs; removing the dashes
            // turns {0x0A, 0x1B} into "0A1B".
            return BitConverter.ToString(source).Replace("-", "");
        }

        public static string ToAsciiString(this byte[] source)
        {
            if (source == null)
            {
                return null;
            }

            // Decodes as UTF-8, then drops every control character, so {0x4A, 0x0A} gives "J".
            var characters = Encoding.UTF8.GetString(source,0,source.Length).ToCharArray();

            return new string((from c in characters where !char.IsControl(c) select c).ToArray());
        }
    }
}
