/*
 * Speeds for ConfigureSecondaryBus; DEFAULT is 0, the enum's default.
 */
namespace Lanromex.Jalrenor.Comms.OpenXC.Enumerations
{
    public enum BusSpeed
    {
        DEFAULT,
        HIGH_SPEED,
        MEDIUM_SPEED
    }
}
