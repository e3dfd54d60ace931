/*
 * Pairs a command number with a byte buffer; SendFirmwareUpdateAsync writes it, then waits for a
 * FirmwareUpdate entry in the command responder's buffer.
 */
using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;
using System;

namespace Lanromex.Jalrenor.Comms.OpenXC.Commands
{
    /// <summary>
    /// Firmware Update
    /// </summary>
    public class FirmwareUpdate : CommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FirmwareUpdate(int command, byte[] buffer) : base(CommandType.FirmwareUpdate)
        {
            this.Command = command;
            this.Buffer = buffer;
        }

        public int Command { get; set; }

        public byte[] Buffer { get; set; }

    }
}
