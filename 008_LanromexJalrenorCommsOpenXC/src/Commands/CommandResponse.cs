using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;

namespace Lanromex.Jalrenor.Comms.OpenXC.Commands
{
    /// <summary>
    /// A command response for basic commands like versionresponse, devicedidresponse, etc.
    /// </summary>
    public class CommandResponse : CommandBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">CommandType enum</param>
        /// <param name="message">The message of the response.</param>
        /// <param name="status">The status of the response.</param>
        public CommandResponse(CommandType type, string message, bool status) : base(type)
        {
            // This form leaves MessageBytes null.
            this.Message = message;
            this.Status = status;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">CommandType enum</param>
        /// <param name="message">The message of the response.</param>
        /// <param name="status">The status of the response.</param>
        public CommandResponse(CommandType type, byte[] message, bool status) : base(type)
        {
            // This form leaves Message null, so callers of byte replies must read MessageBytes.
            this.MessageBytes = message;
            this.Status = status;
        }

        /// <summary>
        /// The byte reponse property.
        /// </summary>
        public byte[] MessageBytes { get; set; }

        /// <summary>
        /// The response of the response.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// The status of the response.
        /// </summary>
        public bool Status { get; set; }
    }
}
