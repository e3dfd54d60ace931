/*
 * Presentation style for a field's value.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Enumerations
{
    public enum DisplayType
    {
        DIGITAL,
        HISTO,
        XY,
        BAR
    }
}
