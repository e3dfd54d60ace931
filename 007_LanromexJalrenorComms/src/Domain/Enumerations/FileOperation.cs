/*
 * Numbers file operations, from Open as one to Delete as six.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Enumerations
{
    public enum FileOperation
    {
        Open = 1,
        Seek = 2,
        Read = 3,
        Write = 4,
        Close = 5,
        Delete = 6
    }
}
