/*
 * Diagnostic session numbers, 0x01 to 0x03.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Enumerations
{
    public enum Session
    {
        DefaultSession = 0x01,
        ProgrammingSession = 0x02,
        ExtendedDiagnosticSession = 0x03
    }
}
