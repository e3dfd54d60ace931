/*
 * Holds a reply's success flag and an integer voltage, which is 0 when the constructor gets no
 * voltage.
 */
namespace Lanromex.Jalrenor.Comms.OpenXC.Models
{
    public class BatteryVoltageResponse
    {
        public BatteryVoltageResponse(bool status, int voltage = 0)
        {
            Status = status;
            Voltage = voltage;
        }

        public bool Status { get; set; }

        public int Voltage { get; set; }
    }
}
