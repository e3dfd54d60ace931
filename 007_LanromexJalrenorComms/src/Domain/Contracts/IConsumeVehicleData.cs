/*
 * Receiver for vehicle messages, either one response at a time or drained from a shared blocking
 * collection.
 */
using System.Collections.Concurrent;
using Lanromex.Jalrenor.Comms.Domain.Models;

namespace Lanromex.Jalrenor.Comms.Domain.Contracts
{
    public interface IConsumeVehicleData
    {
        void Consume(BlockingCollection<VehicleMessage> source);
        void Consume(VehicleMessage response);
    }
}
