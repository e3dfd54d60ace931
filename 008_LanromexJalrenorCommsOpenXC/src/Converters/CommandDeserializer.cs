/*
 * Turns a device reply, already stripped of its length prefix, into a CommandResponse,
 * DiagnosticMessage or CanMessage. Deserialize reads the command byte at index 0 and picks a
 * private decoder. Each decoder reads a status byte and then its own layout, so the caller's T
 * must match the object that decoder builds or the cast throws InvalidCastException. The decoders
 * keep no state. A reply too short for its layout throws instead of returning partial data, and
 * the responders catch that.
 */
using Lanromex.Jalrenor.Comms.OpenXC.Commands;
using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;
using Lanromex.Jalrenor.Comms.OpenXC.Models;

using System;
using System.Text;

namespace Lanromex.Jalrenor.Comms.OpenXC.Converters
{
    public class CommandDeserializer
    {
        public T Deserialize<T>(byte[] arg)
        {
            // An empty array throws IndexOutOfRangeException here, and the byte is cast without
            // checking that it is a defined CommandType.
            CommandType command = (CommandType)arg[0];

            if (command == CommandType.FirmwareVersion ||
                command == CommandType.DeviceId ||
                command == CommandType.DiagnosticRequest ||
                command == CommandType.ConfigureBus)
            {
                return (T)(object)DeserializeCommandResponse(arg);
            }
            else if (command == CommandType.Filter)
            {
                return (T)DeserializeFilterResponse(arg);
            }
            else if (command == CommandType.BatteryVoltage)
            {
                return (T)DeserializeBatteryVoltageResponse(arg);
            }
            else if (command == CommandType.DiagnosticResponse)
            {
                return (T)(object)DeserializeDiagnosticMessage(arg);
            }
            else if (command == CommandType.CanMessage)
            {
                return (T)(object)DeserializeCanMessage(arg);
            }
            else if (command == CommandType.FirmwareUpdate)
            {
                return (T)(object)DeserializeFirmwareUpdateResponse(arg);
            }
            else if (command == CommandType.FlashStatus)
            {
                return (T)(object)DeserializeFlashStatus(arg);
            }
            else if (command == CommandType.File)
            {
                return (T)(object)DeserializeFile(arg);
            }
            else
            {
                // Any command byte not listed above lands here, whatever T is.
                throw new NotSupportedException($"Deserialization of type: {typeof(T).FullName} not supported");
            }
        }

        /// <summary>
        /// Layout is [type, status, filterId]; status is true only for the value 1, and the filter
        /// id is returned as its decimal string, so id 3 becomes "3".
        /// </summary>
        private object DeserializeFilterResponse(byte[] arg)
        {
            byte type = arg[0];

            bool status = arg[1] == 1;

            byte filterId = arg[2];

            return new CommandResponse((CommandType)type, filterId.ToString(), status);
        }

        private object DeserializeBatteryVoltageResponse(byte[] arg)
        {
            byte type = arg[0];

            bool status = arg[1] == 1;

            byte[] voltageArr = new byte[4];

            // The two big-endian voltage bytes go into the last two slots of a zeroed four-byte
            // buffer.
            Array.Copy(arg, 2, voltageArr, 2, 2);

            // Reversing makes the buffer little-endian for BitConverter on a little-endian host:
            // bytes 0x00,0xF0 give [0xF0,0x00,0,0], which reads as 240, and 240 * 51.7 truncates
            // to 12408, returned as "12408".
            Array.Reverse(voltageArr);

            return new CommandResponse((CommandType)type, ((int)(BitConverter.ToInt32(voltageArr, 0) * 51.7)).ToString(), status);
        }

        /// <summary>
        /// Firmware version, device id, diagnostic request and bus configuration replies share this
        /// path: everything after the status byte is decoded as UTF-8 text, and a two-byte reply
        /// leaves the message null.
        /// </summary>
        private CommandResponse DeserializeCommandResponse(byte[] arg)
        {
            byte type = arg[0];

            bool status = arg[1] == 1;

            string message = null;

            if (arg.Length > 2)
            {
                int length = arg.Length - 2;

                message = Encoding.UTF8.GetString(arg, 2, length);
            }

            return new CommandResponse((CommandType)type, message, status);
        }

        private CommandResponse DeserializeFirmwareUpdateResponse(byte[] arg)
        {
            byte type = arg[0];

            // This layout puts the status at index 2 and counts zero, not one, as success; index 1
            // is not read.
            bool status = arg[2] == 0;

            string message = null;

            if (arg.Length > 3)
            {
                int length = arg.Length - 3;

                message = Encoding.UTF8.GetString(arg, 3, length);
            }

            return new CommandResponse((CommandType)type, message, status);
        }

        private CommandResponse DeserializeFlashStatus(byte[] arg)
        {
            byte type = arg[0];

            bool status = arg[1] == 1;

            byte[] bytes = new byte[5];

            // Exactly five bytes after the status are copied, so a reply shorter than seven bytes
            // throws ArgumentException; they become hyphenated hex such as "01-02-0A-FF-00".
            Array.Copy(arg, 2, bytes, 0, 5);

            string message = BitConverter.ToString(bytes);

            return new CommandResponse((CommandType)type, message, status);
        }

        private CommandResponse DeserializeFile(byte[] arg)
        {
            byte type = arg[0];

            bool status = arg[1] == 1;

            // The result keeps the status byte in front of the payload, so a 10-byte reply yields
            // 9 bytes.
            int messageLength = arg.Length - 2 + 1;

            byte[] bytes = new byte[messageLength];

            bytes[0] = arg[1];

            Array.Copy(arg, 2, bytes, 1, bytes.Length - 1);

            return new CommandResponse((CommandType)type, bytes, status);
        }

        /// <summary>
        /// Layout is [type, success, bus, negative response code, data...]; a reply under four
        /// bytes makes the array size negative and throws OverflowException.
        /// </summary>
        private DiagnosticMessage DeserializeDiagnosticMessage(byte[] diagnosticMessage)
        {
            DiagnosticMessage message = new DiagnosticMessage
            {
                Success = diagnosticMessage[1] == 1,
                Bus = diagnosticMessage[2],
                NegativeResponseCode = diagnosticMessage[3]
            };

            byte[] diagnosticMessageData = new byte[diagnosticMessage.Length - 4];

            Array.Copy(diagnosticMessage, 4, diagnosticMessageData, 0, diagnosticMessageData.Length);

            message.Data = diagnosticMessageData;

            return message;
        }

        /// <summary>
        /// Layout is [type, bus, data...]; a two-byte reply yields an empty Data array.
        /// </summary>
        private CanMessage DeserializeCanMessage(byte[] canMessage)
        {
            CanMessage message = new CanMessage();

            message.Bus = canMessage[1];

            message.Data = new byte[canMessage.Length - 2];

            Array.Copy(canMessage, 2, message.Data, 0, message.Data.Length);

            return message;
        }
    }
}
