/*
 * How a value is represented: number, enum, range, or mapped variants.
 */
namespace Lanromex.Jalrenor.Comms.Models
{
    public enum RdsDataType
    {
        Number,
        Mapped,
        Enum,
        Range,
        MappedEnum,
        MappedRange
    }
}
