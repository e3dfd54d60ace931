/*
 * Rebuilds device replies from chunks of any size. Each frame starts with a two-byte big-endian
 * length that counts those two bytes too. Bytes pile up in the list until a whole frame is
 * present; then the payload after the length goes to every responder of the device, and any
 * leftover bytes wait for the next call.
 */
using Lanromex.Jalrenor.Comms.OpenXC.Contracts;
using Lanromex.Jalrenor.Comms.OpenXC.Extensions;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanromex.Jalrenor.Comms.OpenXC.Factories
{
    public class ByteResponseBuilder
    {
        public DeviceBase Device { get; private set; }

        private readonly List<byte> list = new List<byte>();

        public ByteResponseBuilder(DeviceBase device)
        {
            Device = device;
        }

        public void AddResponse(byte[] response, Action<string> LogMessages = null)
        {
            list.AddRange(response);

            if (list.Count > 1)
            {
                int length = list[0] * 256 + list[1];

                // A frame is complete once the buffer holds at least its stated length; a stated
                // length of 2 or less never counts as complete, so those bytes stay buffered.
                bool hasCompleteMessage = list.Count() > 2 && length <= list.Count() && length > 2;

                while (hasCompleteMessage)
                {
                    // For example, a buffer [0x00,0x05,a,b,c] gives length 5 and payload [a,b,c].
                    byte[] fullResponse = list.ToArray(2, length - 2);

                    list.RemoveRange(0, length);

                    // Responders run concurrently on the same array, so TryAdd must not change it
                    // or rely on call order.
                    Device.Responders.AsParallel().ForAll(responder => responder.TryAdd(fullResponse, LogMessages));

                    if (list.Count < 2)
                    {
                        hasCompleteMessage = false;
                    }
                    else
                    {
                        length = list[0] * 256 + list[1];

                        hasCompleteMessage = list.Count() > 2 && length <= list.Count() && length > 2;
                    }
                }
            }
        }
    }
}
