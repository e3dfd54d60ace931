/*
 * Kinds of supported adapter hardware.
 */
namespace Lanromex.Jalrenor.Comms.Enumerations
{
    public enum DeviceType
    {
        VCMLite,
        J2534
    }
}
