/*
 * Extension methods that parse a hex string into bytes, and parse "0x"-prefixed hex into text.
 * HexToAscii relies on ConvertToByteArray for parsing, so it has the same odd-length and
 * invalid-digit failures.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanromex.Jalrenor.Comms.Domain.Extensions
{
    public static class StringExtensions
    {
        public static byte[] ConvertToByteArray(this string hexString)
        {
            // A null string fails here with NullReferenceException, before any parsing. An odd
            // length is rejected because every byte needs exactly two digits.
            if (hexString.Length % 2 != 0)
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "The binary key cannot have an odd number of digits: {0}", hexString));
            }

            var returnBytes = new byte[hexString.Length / 2];
            for (var i = 0; i < returnBytes.Length; i++)
            {
                // Takes digit pair i: "4A61" yields 0x4A and then 0x61. A non-hex pair makes
                // byte.Parse throw FormatException.
                var myChar = hexString.Substring(i * 2, 2);
                returnBytes[i] = byte.Parse(myChar, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }

            return returnBytes;
        }

        public static string HexToAscii(this string hex){
            // Removes every "0x" in the string, not only a leading one. The remainder must still
            // have an even length.
            hex = hex.Replace("0x", string.Empty);
            var dataBytes = hex.ConvertToByteArray();
        
            // Decodes the bytes as UTF-8 and keeps only non-control characters, so "0x4A0A"
            // becomes "J".
            var characters = Encoding.UTF8.GetString(dataBytes,0,dataBytes.Length).ToCharArray();
            return new string((from c in characters where !char.IsControl(c) select c).ToArray());
        }
    }
}
