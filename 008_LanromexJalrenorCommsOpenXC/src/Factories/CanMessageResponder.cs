/*
 * Collects CAN messages from device replies: TryAdd takes only replies whose first byte is the
 * CanMessage command, decodes them, logs the data when a logger is given, and queues the message,
 * reporting any failure as false.
 */
using Lanromex.Jalrenor.Comms.OpenXC.Converters;
using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;
using Lanromex.Jalrenor.Comms.OpenXC.Models;

using System;

namespace Lanromex.Jalrenor.Comms.OpenXC.Factories
{
    public class CanMessageResponder : MessageResponderBase<CanMessage>
    {
        public override bool TryAdd(byte[] response, Action<string> LogMessages = null)
        {
            bool success;

            if (response[0] == (byte)CommandType.CanMessage)
            {
                try
                {
                    CanMessage message = CommandConverter.Deserialize<CanMessage>(response);

                    if (message != null && message.Data.Length > 0)
                    {
                        // Data is logged as comma-separated hex, so [0x01,0xAB] becomes "01,AB"; a
                        // message with empty data is still queued below, just without a log line.
                        string dataBytes = BitConverter.ToString(message.Data);

                        dataBytes = dataBytes.Replace("-", ",");

                        if (LogMessages != null)
                        {
                            LogMessages($"Response : [CAN Message] - {dataBytes}");
                        }
                    }

                    Add(message);

                    success = true;
                }
                catch
                {
                    // Any decoding exception, such as one from a reply shorter than two bytes,
                    // becomes false instead of reaching the builder's parallel loop.
                    success = false;
                }
            }
            else
            {
                return false;
            }

            return success;
        }
    }
}
