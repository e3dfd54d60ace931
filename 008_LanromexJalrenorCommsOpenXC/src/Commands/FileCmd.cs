/*
 * Wraps a FileMessage as a File command; FileRequest passes it to Write, then polls FileCmd until
 * the reply bytes arrive.
 */
using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;
using Lanromex.Jalrenor.Comms.OpenXC.Models;

namespace Lanromex.Jalrenor.Comms.OpenXC.Commands
{
    /// <summary>
    /// File command.
    /// </summary>
    public class FileCmd : CommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FileCmd() : base(CommandType.File)
        {

        }
        public FileCmd(FileMessage message) : base(CommandType.File)
        {

            this.Message = message;

        }

        /// <summary>
        /// Header byte 0 is the operation, bytes 1-3 the size big-endian, then any payload.
        /// </summary>
        public FileMessage Message { get; set; }
        
    }
}
