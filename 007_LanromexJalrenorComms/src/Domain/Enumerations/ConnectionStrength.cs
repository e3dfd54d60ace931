/*
 * Link quality, ordered from Strong down to None.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Enumerations
{
    public enum ConnectionStrength
    {
        Strong,
        Medium,
        Weak,
        None
    }
}
