/*
 * Encodes command objects into the byte frames sent to the device. Serialize dispatches on the
 * exact runtime type, so a subclass of a listed command is rejected with NotSupportedException,
 * and a null argument throws before any check. Simple commands become one byte holding their Type.
 * The others put a fixed header in front of their payload, and int fields such as Bus and
 * Frequency are narrowed to byte with unchecked truncation, so 300 goes out as 44. The class holds
 * only constants, so one instance can serve every call.
 */
using Lanromex.Jalrenor.Comms.OpenXC.Commands;
using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;

using System;
using System.Text;

namespace Lanromex.Jalrenor.Comms.OpenXC.Converters
{
    public class CommandSerializer
    {
        /// <summary>
        /// Header before the diagnostic payload: type, bus, action and frequency.
        /// </summary>
        private const int DIAG_REQUEST_HEADER_SIZE = 4;

        /// <summary>
        /// Only the type byte comes before the flash status data.
        /// </summary>
        private const int FLASH_HEADER_SIZE = 1;

        public byte[] Serialize(object arg)
        {
            Type type = arg.GetType();

            byte[] serialized;

            if (type == typeof(FirmwareVersion))
            {
                serialized = SerializeFirmwareVersion((FirmwareVersion)arg);
            }
            else if (type == typeof(DeviceId))
            {
                serialized = SerializeDeviceID((DeviceId)arg);
            }
            else if (type == typeof(ConfigureSecondaryBus))
            {
                serialized = SerializeConfigureSecondaryBus((ConfigureSecondaryBus)arg);
            }
            else if (type == typeof(RequestBatteryVoltage))
            {
                serialized = SerializeRequestBatteryVoltage((RequestBatteryVoltage)arg);
            }
            else if (type == typeof(DiagnosticRequest))
            {
                serialized = SerializeDiagnosticRequest((DiagnosticRequest)arg);
            }
            else if (type == typeof(MessageFilter))
            {
                serialized = SerializeMessageFilter((MessageFilter)arg);
            }
            else if (type == typeof(FirmwareUpdate))
            {
                serialized = SerializeFirmwareUpdate((FirmwareUpdate)arg);
            }
            else if (type == typeof(FlashStatus))
            {
                serialized = SerializeFlashStatus((FlashStatus)arg);
            }
            else if (type == typeof(FileCmd))
            {
                serialized = SerializeFileCmd((FileCmd)arg);
            }
            else
            {
                throw new NotSupportedException($"Serialization of type: {type.FullName} not supported");
            }

            return serialized;
        }

        private byte[] SerializeFirmwareVersion(FirmwareVersion version)
        {
            return new[]
            {
                (byte)version.Type
            };
        }

        private byte[] SerializeDeviceID(DeviceId deviceID)
        {
            return new[]
            {
                (byte)deviceID.Type
            };
        }

        private byte[] SerializeConfigureSecondaryBus(ConfigureSecondaryBus configureSecondaryBus)
        {
            return new[]
            {
                (byte)configureSecondaryBus.Type,
                (byte)configureSecondaryBus.Speed
            };
        }

        private byte[] SerializeRequestBatteryVoltage(RequestBatteryVoltage batteryVoltage)
        {
            return new[]
            {
                (byte)batteryVoltage.Type
            };
        }

        private byte[] SerializeDiagnosticRequest(DiagnosticRequest diagnosticRequest)
        {
            Models.DiagnosticMessage message = diagnosticRequest.Message;

            // A request with 3 data bytes becomes a 7-byte frame; Message and its Data must be
            // non-null.
            byte[] serialized = new byte[DIAG_REQUEST_HEADER_SIZE + message.Data.Length];

            serialized[0] = (byte)diagnosticRequest.Type;
            serialized[1] = (byte)message.Bus;
            serialized[2] = (byte)diagnosticRequest.Action;
            serialized[3] = (byte)message.Frequency;

            Array.Copy(message.Data, 0, serialized, DIAG_REQUEST_HEADER_SIZE, message.Data.Length);

            return serialized;
        }

        /// <summary>
        /// Fixed seven-byte frame: type, bus and action, then two pattern bytes and two mask bytes,
        /// each pair big-endian.
        /// </summary>
        private byte[] SerializeMessageFilter(MessageFilter arg)
        {
            byte[] bytes = new byte[] {
                (byte)arg.Type,
                (byte)arg.Bus,
                (byte)arg.Action,
                0,
                0,
                0,
                0
            };

            byte[] patternBytes = BitConverter.GetBytes(arg.Pattern);

            // If Pattern is a 32-bit integer, reversing on a little-endian host gives big-endian
            // order, so indexes 2 and 3 are its low 16 bits: 0x07DF becomes [0,0,0x07,0xDF], and
            // bytes 3 and 4 get 0x07 and 0xDF, while any higher bits are dropped.
            Array.Reverse(patternBytes);

            bytes[3] = patternBytes[2];
            bytes[4] = patternBytes[3];

            // Mask is packed the same way into bytes 5 and 6.
            byte[] maskBytes = BitConverter.GetBytes(arg.Mask);

            Array.Reverse(maskBytes);

            bytes[5] = maskBytes[2];
            bytes[6] = maskBytes[3];

            return bytes;
        }

        /// <summary>
        /// A null Buffer sends an empty payload, which gives a six-byte frame of header plus
        /// checksum.
        /// </summary>
        private byte[] SerializeFirmwareUpdate(FirmwareUpdate arg)
        {
            int dataLen = 0;

            if (arg.Buffer != null)
            {
                dataLen = arg.Buffer.Length;
            }

            // Type + 2 length fields + Command type + padding byte + checksum
            byte[] outBuf = new byte[dataLen + 6];

            // Byte 0 is always the FirmwareUpdate command value, not a Type read from arg.
            outBuf[0] = (byte)CommandType.FirmwareUpdate;

            // Length fields
            outBuf[1] = (byte)((dataLen >> 8) & 0xff);
            // Big-endian split, so 300 becomes 0x01 then 0x2C; only the low 16 bits fit in these
            // two bytes.
            outBuf[2] = (byte)(dataLen & 0xff);

            outBuf[3] = (byte)arg.Command;
            outBuf[4] = 0;


            for (int i = 0; i < dataLen; ++i)
            {
                outBuf[5 + i] = arg.Buffer[i];
            }

            byte checksum = 0;

            // The checksum sums every byte before its own slot and wraps at 256 because byte
            // addition here is unchecked, so 200 + 100 gives 44.
            for (int i = 0; i < 5 + dataLen; ++i)
            {
                checksum += outBuf[i];
            }


            outBuf[dataLen + 5] = checksum;

            return outBuf;
        }

        /// <summary>
        /// A null Message sends only the type byte.
        /// </summary>
        private byte[] SerializeFlashStatus(FlashStatus flashStatus)
        {
            int messageLength = FLASH_HEADER_SIZE;

            if (flashStatus.Message != null)
            {
                messageLength += flashStatus.Message.Data.Length;
            }

            byte[] bytes = new byte[messageLength];

            bytes[0] = (byte)flashStatus.Type;

            if (messageLength > FLASH_HEADER_SIZE)
            {
                Array.Copy(flashStatus.Message.Data, 0, bytes, FLASH_HEADER_SIZE, messageLength - FLASH_HEADER_SIZE);
            }

            return bytes;
        }

        private byte[] SerializeFileCmd(FileCmd filecmd)
        {
            int dataLen = 0;

            byte[] bytes = null;

            // Message.Data is read as Data[0], then a 24-bit big-endian length in Data[1..3], then
            // the payload: 0x00,0x01,0x00 gives 256 and a 261-byte frame, and a payload shorter
            // than the stated length throws ArgumentException.
            if (filecmd.Message != null && filecmd.Message.Data != null && filecmd.Message.Data.Length > 4)
            {
                dataLen = 65536 * filecmd.Message.Data[1] + 256 * filecmd.Message.Data[2] + filecmd.Message.Data[3];

                bytes = new byte[5 + dataLen];

                Array.Copy(filecmd.Message.Data, 4, bytes, 5, dataLen);
            }
            else
            {
                // With four or fewer data bytes only the five-byte header is sent.
                bytes = new byte[5];
            }

            bytes[0] = (byte)filecmd.Type;

            // Bytes 1 to 4 repeat Data[0..3], the length bytes included, so Message.Data needs at
            // least four bytes on either branch.
            Array.Copy(filecmd.Message.Data, 0, bytes, 1, 4);

            return bytes;
        }
    }
}
