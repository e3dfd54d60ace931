using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;

namespace Lanromex.Jalrenor.Comms.OpenXC.Commands
{
    /// <summary>
    /// Configure Secondary Bus command.
    /// </summary>
    public class ConfigureSecondaryBus : CommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigureSecondaryBus() : base(CommandType.ConfigureBus)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="speed">the speed of the bus.</param>
        public ConfigureSecondaryBus(BusSpeed speed) : base (CommandType.ConfigureBus)
        {
            // The parameterless constructor leaves Speed at DEFAULT, the enum's zero value.
            this.Speed = speed;
        }

        /// <summary>
        /// Bus speed.
        /// </summary>
        public BusSpeed Speed { get; set; }
    }
}
