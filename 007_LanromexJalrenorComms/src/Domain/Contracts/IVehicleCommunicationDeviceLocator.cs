/*
 * Scans for attached adapters of one device type and returns ready-to-connect interfaces, waiting
 * up to the given timeout.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Comms.Domain.Abstractions;
using Lanromex.Jalrenor.Comms.Enumerations;

namespace Lanromex.Jalrenor.Comms.Domain.Contracts
{
    public interface IVehicleCommunicationDeviceLocator
    {
        Task<IEnumerable<VehicleCommunicationInterfaceBase>> GetAvailableDevices(int timeoutInMilliSeconds = 1000);
        DeviceType DeviceType { get; }
    }
}
