using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;

namespace Lanromex.Jalrenor.Comms.OpenXC.Commands
{
    /// <summary>
    /// Request battery voltage command.
    /// </summary>
    public class RequestBatteryVoltage : CommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RequestBatteryVoltage() : base(CommandType.BatteryVoltage)
        {

        }
    }
}
