/*
 * Holds only the success flag of a firmware update reply.
 */
namespace Lanromex.Jalrenor.Comms.OpenXC.Models
{
    public class FirmwareUpdateResponse
    {
        public FirmwareUpdateResponse(bool status)
        {
            Status = status;
        }

        public bool Status { get; set; }
    }
}
