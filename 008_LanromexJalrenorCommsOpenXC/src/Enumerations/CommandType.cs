/*
 * Keys for the command responder's buffer; numbering skips 4 to 11, so FlashStatus is 19.
 */
namespace Lanromex.Jalrenor.Comms.OpenXC.Enumerations
{
    public enum CommandType
    {
        FirmwareVersion = 1,
        DeviceId,
        DiagnosticRequest,
        DiagnosticResponse = 12,
        ConfigureBus,
        Filter,
        CanMessage,
        BatteryVoltage,
        FirmwareUpdate,
        File,
        FlashStatus
    }
}
