/*
 * Contract for talking to a vehicle through an adapter: connect, disconnect, set the secondary bus
 * speed, and exchange request messages for response messages. Each exchange has synchronous and
 * asynchronous forms, single or batched. A request can yield several responses, so results are
 * sequences. Consumer receives data outside of direct request calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Events;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.Enumerations;

namespace Lanromex.Jalrenor.Comms.Domain.Contracts
{
    public interface IVehicleCommunicationInterface
    {
        IConsumeVehicleData Consumer { get; set; }
        string Name { get; }

        ConnectionStatus State { get; }

        Task<ConnectionStatus> Connect();

        Task<ConnectionStatus> Disconnect();

        Task<bool> SetSecondaryBusSpeed(int speed);

        IEnumerable<VehicleMessage> Request(VehicleMessage request);

        /// <summary>
        /// Timeout defaults to 500, and handleBusy defaults to false when the call goes through
        /// this interface.
        /// </summary>
        Task<IEnumerable<VehicleMessage>> RequestAsync(VehicleMessage request, int timeout = 500, bool handleBusy = false);

        IEnumerable<VehicleMessage> RequestMultiple(IEnumerable<VehicleMessage> requests);

        Task<IEnumerable<VehicleMessage>> RequestMultipleAsync(IEnumerable<VehicleMessage> requests);
    }
}
