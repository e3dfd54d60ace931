using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;
using Lanromex.Jalrenor.Comms.OpenXC.Models;

namespace Lanromex.Jalrenor.Comms.OpenXC.Commands
{
    /// <summary>
    /// Diagnostic request command.
    /// </summary>
    public class DiagnosticRequest : CommandBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="action">The action ADD or CANCEL.</param>
        /// <param name="message">DiagnosticMessage.</param>
        public DiagnosticRequest(Action action, DiagnosticMessage message) : base(CommandType.DiagnosticRequest)
        {
            // Action defaults to ADD in the DeviceBase methods that build this command.
            this.Action = action;
            this.Message = message;
        }

        /// <summary>
        /// The action requested.
        /// </summary>
        public Action Action { get; set; }

        /// <summary>
        /// The diagnostic message to send.
        /// </summary>
        public DiagnosticMessage Message { get; set; }
    }
}
