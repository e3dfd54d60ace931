/*
 * Wraps a file message's raw bytes in one settable property.
 */
namespace Lanromex.Jalrenor.Comms.OpenXC.Models
{
    public class FileMessage
    {
        public byte[] Data { get; set; }
    }
}
