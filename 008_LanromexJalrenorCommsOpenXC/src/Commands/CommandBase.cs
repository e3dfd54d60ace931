using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;
using System;

namespace Lanromex.Jalrenor.Comms.OpenXC.Commands
{
    /// <summary>
    /// The abstract base class for commands.
    /// </summary>
    public abstract class CommandBase
    {
        /// <summary>
        /// Callable only from derived constructors; each command's type is set here and never
        /// reassigned afterwards.
        /// </summary>
        public CommandBase(CommandType type)
        {
            Type = type;
        }

        /// <summary>
        /// The type of command being created.
        /// 
        /// <see cref="CommandType"/> for a list of the available command types.
        /// </summary>
        public CommandType Type { get; private set; }
    }
}
