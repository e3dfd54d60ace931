/*
 * Layout of a data identifier's response payload.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Enumerations
{
    public enum DidType
    {
        single_value,
        packeted,
        bitmapped
    }
}
