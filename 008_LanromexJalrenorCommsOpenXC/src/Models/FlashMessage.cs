/*
 * Wraps a flash message's raw bytes in one settable property.
 */
namespace Lanromex.Jalrenor.Comms.OpenXC.Models
{
    public class FlashMessage
    {
        public byte[] Data { get; set; }
    }
}
