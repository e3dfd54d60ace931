/*
 * Abstract base for a vehicle connection. Subclasses supply connecting, firmware access, bus speed
 * and request/response exchange, while the base holds the data consumer, a last-log-line slot and
 * the ConnectionStateChanged event. Subclasses call OnConnectionStateChanged after State or
 * Strength changes, so subscribers get both values together. Dispose routes into the subclass's
 * Disconnect.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Comms.Domain.Contracts;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Events;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.Enumerations;

namespace Lanromex.Jalrenor.Comms.Domain.Abstractions
{
    public abstract class VehicleCommunicationInterfaceBase : IVehicleCommunicationInterface, IDisposable
    {
        private string _logLine;

        public event ConnectionStateChangedEventHandler ConnectionStateChanged;

        public IConsumeVehicleData Consumer { get; set; }

        public abstract ConnectionStatus State { get; }
        public abstract ConnectionStrength Strength { get; }

        public abstract DeviceType DeviceType { get; }
        public abstract string Name { get; }

        /// <summary>
        /// Null or empty assignments are ignored, so the last non-empty line is kept. Before any
        /// assignment the value is null.
        /// </summary>
        public string LogLine
        {
            get => _logLine;
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _logLine = value;
                }
            }
        }

        public abstract Task<ConnectionStatus> Connect();
        public abstract Task<ConnectionStatus> Disconnect();
        public abstract Task<string> GetFirmwareVersionAsync();

        public abstract Task<byte[]> SendFirmwareUpdateAsync(int command, byte[] buffer);

        /// <summary>
        /// The task returned by Disconnect is not awaited, so Dispose returns while the disconnect
        /// may still be running.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
        }

        public abstract Task<bool> SetSecondaryBusSpeed(int speed);

        public abstract IEnumerable<VehicleMessage> Request(VehicleMessage request);
        /// <summary>
        /// Default arguments bind to the static type of the reference. A call through this class
        /// gets handleBusy true, while the same call through IVehicleCommunicationInterface gets
        /// false.
        /// </summary>
        public abstract Task<IEnumerable<VehicleMessage>> RequestAsync(VehicleMessage request, int timeout = 500, bool handleBusy = true);

        public abstract Task StartPeriodicMessage(VehicleMessage request);
        public abstract Task StopPeriodicMessage(VehicleMessage request);

        public abstract IEnumerable<VehicleMessage> RequestMultiple(IEnumerable<VehicleMessage> requests);
        public abstract Task<IEnumerable<VehicleMessage>> RequestMultipleAsync(IEnumerable<VehicleMessage> requests);

        /// <summary>
        /// State and Strength are read when the event is raised, so the arguments carry the values
        /// at that moment.
        /// </summary>
        protected virtual void OnConnectionStateChanged()
        {
            if (ConnectionStateChanged != null)
            {
                var args = new ConnectionStateEventArgs(State, Strength);
                ConnectionStateChanged(this, args);
            }
        }
    }
}
