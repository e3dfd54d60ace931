/*
 * How a field's raw bytes are interpreted when decoded into a value.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Enumerations
{
    public enum DataType
    {
        DTC,
        unsigned,
        signed,
        /// <summary>
        /// Prefixed with @ because float is a C# keyword.
        /// </summary>
        @float,
        enumerated,
        ascii,
        bcd,
        bytes,
        single_value,

        packeted
    }
}
