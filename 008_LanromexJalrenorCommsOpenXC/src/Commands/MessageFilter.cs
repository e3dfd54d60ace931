using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;

namespace Lanromex.Jalrenor.Comms.OpenXC.Commands
{
    /// <summary>
    /// Message filter command.
    /// </summary>
    public class MessageFilter : CommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bus">The bus to filter</param>
        /// <param name="action">The action ADD or REMOVE</param>
        /// <param name="pattern">The CAN message pattern to filter on. Pattern = CAN Message ID.</param>
        /// <param name="mask">The bitmask to filter the pattern.</param>
        public MessageFilter(int bus, Action action, int pattern, int mask) : base(CommandType.Filter)
        {
            // Bus, pattern and mask are stored as given with no range checks.
            this.Bus = bus;
            this.Action = action;
            this.Pattern = pattern;
            this.Mask = mask;
        }

        /// <summary>
        /// The bus to filter.
        /// </summary>
        public int Bus { get; set; }

        /// <summary>
        /// The action to perform ADD or REMOVE the filter.
        /// </summary>
        public Action Action { get; set; }

        /// <summary>
        /// The CAN message pattern to filter on.  Note: pattern = CAN Message ID.
        /// </summary>
        public int Pattern { get; set; }

        /// <summary>
        /// The bitmask to apply to the pattern.
        /// </summary>
        public int Mask { get; set; }
    }
}
