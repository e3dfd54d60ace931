/*
 * Whether access is gained by a code or by waiting.
 */
namespace Lanromex.Jalrenor.Comms.Enumerations
{
    public enum SecurityType
    {
        Coded,
        Timed
    }
}
