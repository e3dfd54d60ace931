/*
 * Copies count bytes from a byte list, starting at start, into a new array; a range past the
 * list's end throws ArgumentException.
 */
using System;
using System.Collections.Generic;

namespace Lanromex.Jalrenor.Comms.OpenXC.Extensions
{
    public static class ListExtensions
    {
        public static byte[] ToArray(this List<byte> list, int start, int count)
        {
            byte[] output = new byte[count];

            Array.Copy(list.ToArray(), start, output, 0, count);

            return output;
        }
    }
}
