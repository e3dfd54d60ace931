/*
 * Service identifiers sent as request bytes.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Enumerations
{
    public enum Service
    {
        Read = 0x22,
        Write = 0x2E,
        VehicleInformation = 9
    }
}
