using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;

namespace Lanromex.Jalrenor.Comms.OpenXC.Commands
{
    /// <summary>
    /// Device Id.
    /// </summary>
    public class DeviceId : CommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceId() : base(CommandType.DeviceId)
        {

        }
    }
}
