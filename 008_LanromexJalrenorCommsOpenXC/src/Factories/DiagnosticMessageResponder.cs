/*
 * Collects diagnostic responses: TryAdd takes only replies whose first byte is the
 * DiagnosticResponse command and decodes them. When the data holds at least three bytes it logs a
 * rebuilt byte view. It queues the message in every case and returns false when decoding throws.
 */
using Lanromex.Jalrenor.Comms.OpenXC.Converters;
using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;
using Lanromex.Jalrenor.Comms.OpenXC.Models;

using System;

namespace Lanromex.Jalrenor.Comms.OpenXC.Factories
{
    public class DiagnosticMessageResponder : MessageResponderBase<DiagnosticMessage>
    {
        public override bool TryAdd(byte[] response, Action<string> LogMessages = null)
        {
            bool success;

            if (response[0] == (byte)CommandType.DiagnosticResponse)
            {
                try
                {
                    DiagnosticMessage message = CommandConverter.Deserialize<DiagnosticMessage>(response);

                    // With fewer than three data bytes logging is skipped, because indexes 0 to 2
                    // are read below.
                    if (message != null && message.Data.Length >= 3)
                    {
                        if (!message.Success)
                        {
                            // The failure view is Data[0], Data[1], a fixed 127 (0x7F), Data[2],
                            // then the negative response code, for example 07,E8,7F,22,31.
                            string failByteName = BitConverter.ToString(new byte[] { message.Data[0], message.Data[1], 127, message.Data[2], (byte)message.NegativeResponseCode });

                            failByteName = failByteName.Replace("-", ",");

                            if (LogMessages != null)
                            {
                                LogMessages($"Response : [DIAGNOSTIC Message] - {failByteName}");
                            }
                        }
                        else
                        {
                            // Working on a copy keeps the queued message's Data unchanged while
                            // the logged bytes are altered.
                            byte[] successBytes = new byte[message.Data.Length];

                            Array.Copy(message.Data, 0, successBytes, 0, message.Data.Length);

                            // Adds 64 to the third byte and wraps past 255, so 0x22 becomes 0x62
                            // and 0xD0 becomes 0x10; 07,E8,22,F1 is logged as 07,E8,62,F1.
                            int responseInt = message.Data[2] + 64;

                            successBytes[2] = (byte)responseInt;

                            string successBytesName = BitConverter.ToString(successBytes);

                            successBytesName = successBytesName.Replace("-", ",");

                            if (LogMessages != null)
                            {
                                LogMessages($"Response : [DIAGNOSTIC Message] - {successBytesName}");
                            }
                        }
                    }

                    Add(message);

                    success = true;
                }
                catch
                {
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
