/*
 * Domain copy of a data-layer network description, built from the Zentanix network model through
 * an explicit cast that copies name, protocol, data rate, DLC name and pins field by field.
 */
using ZentanixNetwork = Lanromex.Jalrenor.Data.Zentanix.Models.Network;

namespace Lanromex.Jalrenor.Comms.Domain.Models
{
    public class Network
    {
        public Network() { }
        public string Name { get; set; }
        public string Protocol { get; set; }
        public int DataRate { get; set; }
        public string DLCName { get; set; }
        public int[] Pins { get; set; }
        /// <summary>
        /// A null source casts to null. Pins is assigned by reference, so both objects share one
        /// array.
        /// </summary>
        public static explicit operator Network(ZentanixNetwork network)
        {
            if (network == null) return null;
            return new Network() { Name = network.Name, Protocol = network.Protocol, DataRate = network.DataRate, DLCName = network.DlcName, Pins = network.Pins };
        }
    }
}
