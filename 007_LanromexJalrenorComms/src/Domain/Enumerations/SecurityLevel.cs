/*
 * Access level tiers from Zero to Three.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Enumerations
{
    public enum SecurityLevel
    {
        Zero,
        One,
        Two,
        Three
    }
}
