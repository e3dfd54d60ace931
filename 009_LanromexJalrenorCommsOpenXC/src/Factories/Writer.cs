/*
 * Splits commands into pieces and writes them one after another to a Bluetooth LE characteristic.
 * Typed requests are serialized by CommandConverter and sent in chunks of up to
 * MAX_TRANSFER_SIZE_BLE50 bytes. A string command is ASCII-encoded with a trailing zero byte and
 * sent in chunks of C5_MAX_TRANSFER_SIZE bytes. Each path stops at the first write the
 * characteristic reports as failed and returns false; chunks sent before it are not undone.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Lanromex.Jalrenor.BluetoothLE.Abstractions;
using Lanromex.Jalrenor.Comms.OpenXC.BluetoothLE;
using Lanromex.Jalrenor.Comms.OpenXC.Converters;

namespace Lanromex.Jalrenor.Comms.OpenXC.Factories
{
    internal sealed class Writer
    {
        private readonly CharacteristicBase bluetoothWriter;

        public Writer(CharacteristicBase bluetoothWriter)
        {
            this.bluetoothWriter = bluetoothWriter;
        }

        private static readonly Encoding Encode = Encoding.GetEncoding("us-ascii");

        /// <summary>
        /// The request is serialized to bytes, so only the byte path below is used for typed
        /// requests.
        /// </summary>
        public async Task<bool> Write<T>(T request)
        {
            return await Write(CommandConverter.Serialize(request));
        }

        private async Task<bool> Write(string command)
        {
            if (string.IsNullOrEmpty(command))
            {
                throw new ArgumentException("Command cannot be null or empty");
            }

            // Example: a 45-character command becomes 46 bytes with the terminator; 46 / 20 = 2
            // and 46 > 40, so there are three writes of 20, 20 and 6 bytes.
            var message = PrepareMessage(command, out var transmitsNeeded);

            for (var i = 0; i < transmitsNeeded; i++)
            {
                var chunk = GetChunk(message, i);

                if (!await bluetoothWriter.WriteAsync(chunk))
                {
                    return false;
                }
            }

            return true;
        }

        private async Task<bool> Write(byte[] command)
        {
            var maxlen = OpenXCDevice.MAX_TRANSFER_SIZE_BLE50;
            var index = 0;

            do
            {
                // Example with 300 bytes: index 0 and 1 send full 128-byte chunks, since 300 > 128
                // and 300 > 256. Index 2 sends the last 44 bytes, and the loop ends because 384 is
                // not below 300. An empty array still makes one zero-length write.
                if (command.Length > maxlen + (maxlen * index ))
                {
                    var chunk = new byte[maxlen];
                    Buffer.BlockCopy(command, index * maxlen, chunk, 0, maxlen);
                    
                    if (!await bluetoothWriter.WriteAsync(chunk))
                    {
                        return false;
                    }
                }
                else
                {
                    var lastChunk = new byte[command.Length - (index * maxlen)];
                    Buffer.BlockCopy(command, index * maxlen, lastChunk, 0, command.Length - (index * maxlen));

                    if (!await bluetoothWriter.WriteAsync(lastChunk))
                    {
                        return false;
                    }
                }

                index++;
            } while ((index * maxlen) < command.Length);

            return true;
        }

        private byte[] PrepareMessage(string command, out int transmitsNeeded)
        {
            var message = Encode.GetBytes(command + '\0');
            transmitsNeeded = message.Length / OpenXCDevice.C5_MAX_TRANSFER_SIZE;

            if (message.Length > OpenXCDevice.C5_MAX_TRANSFER_SIZE * transmitsNeeded)
            {
                transmitsNeeded++;
            }

            return message;
        }

        private static byte[] GetChunk(byte[] message, int section)
        {
            var length = OpenXCDevice.C5_MAX_TRANSFER_SIZE;

            // Only the last section can be shorter than 20 bytes; every earlier one is full.
            if (message.Length - (section * OpenXCDevice.C5_MAX_TRANSFER_SIZE) < OpenXCDevice.C5_MAX_TRANSFER_SIZE)
            {
                length = message.Length - (section * OpenXCDevice.C5_MAX_TRANSFER_SIZE);
            }

            var chunk = new byte[length];
            // generate the dataArray
            Array.Copy(message, section * OpenXCDevice.C5_MAX_TRANSFER_SIZE, chunk, 0, length);
            return chunk;
        }
    }
}
