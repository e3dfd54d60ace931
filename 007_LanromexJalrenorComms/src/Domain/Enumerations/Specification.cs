/*
 * Specification family a data identifier belongs to.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Enumerations
{
    public enum Specification
    {
        GDS,
        GGDS,
        UNKNOWN
    }
}
