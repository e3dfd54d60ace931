/*
 * Holds a CAN message's bus number and raw data bytes.
 */
namespace Lanromex.Jalrenor.Comms.OpenXC.Models
{
    public class CanMessage
    {
        public int Bus { get; set; }

        public byte[] Data { get; set; }
    }
}
