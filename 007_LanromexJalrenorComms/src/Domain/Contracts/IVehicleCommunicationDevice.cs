/*
 * Named wrapper around a platform-specific device handle.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Contracts
{
    public interface IVehicleCommunicationDevice
    {
        string Name { get; }

        object NativeDevice { get; }
    }
}
