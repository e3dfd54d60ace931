using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;
using Lanromex.Jalrenor.Comms.OpenXC.Models;

namespace Lanromex.Jalrenor.Comms.OpenXC.Commands
{
    /// <summary>
    /// Get flash status of the device.
    /// </summary>
    public class FlashStatus : CommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FlashStatus() : base(CommandType.FlashStatus)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FlashStatus(FlashMessage message) : base(CommandType.FlashStatus)
        {
            // The parameterless constructor leaves Message null; GetFlashStatusAsync uses it for a
            // plain query.
            Message = message;
        }

        /// <summary>
        /// The flash message.
        /// </summary>
        public FlashMessage Message { get; set; }
    }
}
