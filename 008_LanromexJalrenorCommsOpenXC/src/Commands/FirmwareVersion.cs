using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;

namespace Lanromex.Jalrenor.Comms.OpenXC.Commands
{
    /// <summary>
    /// Firmware verion command.
    /// </summary>
    public class FirmwareVersion : CommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FirmwareVersion() : base(CommandType.FirmwareVersion)
        {

        }
    }
}
