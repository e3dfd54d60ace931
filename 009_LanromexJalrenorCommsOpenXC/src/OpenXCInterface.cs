/*
 * Adapts an OpenXC Bluetooth LE device to the vehicle communication interface base. The
 * constructor wraps the given device and subscribes to its diagnostic responder. Each queued
 * incoming message then goes to the private diagnosticMessageRecieved event and to the base
 * Consumer. Connect attaches connection-state handlers and bus-1 receive filters, and
 * SetSecondaryBusSpeed adds the same filter pair for bus 2. RequestAsync sends one diagnostic
 * request and gathers replies through a temporary handler. It finishes on a final reply or when a
 * one-shot timer elapses, and it appends command and reply hex to a local trace file. Request and
 * RequestMultiple block on that async path.
 */
using Lanromex.Jalrenor.BluetoothLE.Abstractions;
using Lanromex.Jalrenor.BluetoothLE.EventArgs;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Exceptions;
using Lanromex.Jalrenor.Comms.Domain.Extensions;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.OpenXC.Extensions;
using Lanromex.Jalrenor.Comms.OpenXC.Factories;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Comms.OpenXC
{
    using Domain_Abstraction = global::Lanromex.Jalrenor.Comms.Domain.Abstractions;
    using Domain_Enumerations = global::Lanromex.Jalrenor.Comms.Domain.Enumerations;
    using Comms_Enumerations = global::Lanromex.Jalrenor.Comms.Enumerations;
    using OpenXCBle = global::Lanromex.Jalrenor.Comms.OpenXC.BluetoothLE;
    using OpenXCEnumeration = global::Lanromex.Jalrenor.Comms.OpenXC.Enumerations;

    /// <summary>
    /// Represents an interface with and OpenXC device
    /// </summary>
    public class OpenXCInterface : Domain_Abstraction.VehicleCommunicationInterfaceBase
    {
        #region Fields
        /// <summary>
        /// Held only by Request, so blocking requests run one at a time; callers of RequestAsync
        /// are not serialized by it.
        /// </summary>
        private readonly object locker;
        /// <summary>
        /// Taken from the device once; its PropertyChanged signals that messages are waiting in its
        /// Buffer queue.
        /// </summary>
        private readonly DiagnosticMessageResponder responder;
        #endregion

        #region Properties
        public OpenXCBle.OpenXCDevice Device { get; private set; }
        #endregion

        #region Events
        /// <summary>
        /// Raised once per dequeued message; each RequestAsync call attaches its own handler here
        /// and detaches it when it completes or times out.
        /// </summary>
        private event EventHandler<Models.DiagnosticMessage> diagnosticMessageRecieved;
        #endregion

        #region Constructors
        public OpenXCInterface(DeviceBase device)
        {
            this.Device = new OpenXCBle.OpenXCDevice(device);
            this.locker = new object();
            this.responder = this.Device.DiagnosticMessageResponder;
            // Subscribed here rather than in Connect, so queued messages are routed whenever the
            // responder raises PropertyChanged.
            this.responder.PropertyChanged += ReceiveDiagnosticMessage;
        }
        #endregion

        #region Overrides
        public override string Name => this.Device.Name;

        /// <summary>
        /// A direct cast, so both enums must share numeric values for the state to be reported
        /// correctly.
        /// </summary>
        public override Domain_Enumerations.ConnectionStatus State => (Domain_Enumerations.ConnectionStatus)this.Device.ConnectionState;

        /// <summary>
        /// Fixed value; nothing is measured.
        /// </summary>
        public override Domain_Enumerations.ConnectionStrength Strength => Domain_Enumerations.ConnectionStrength.Strong;

        public override Comms_Enumerations.DeviceType DeviceType => Comms_Enumerations.DeviceType.VCMLite;

        public override async Task<Domain_Enumerations.ConnectionStatus> Connect()
        {
            Domain_Enumerations.ConnectionStatus success = (Domain_Enumerations.ConnectionStatus)await this.Device.ConnectAsync();
            if (success == Domain_Enumerations.ConnectionStatus.Connected)
            {
                // setup disconnect handler, once however often the device reconnects
                this.Device.Device.DeviceConnectionLost -= this.Device_ConnectionStateChanged;
                this.Device.Device.DeviceConnectionLost += this.Device_ConnectionStateChanged;
                this.Device.Device.DeviceConnectionStateChanged -= this.Device_ConnectionStateChanged;
                this.Device.Device.DeviceConnectionStateChanged += this.Device_ConnectionStateChanged;
                // Raised after the handlers are attached and before the filters are sent.
                this.OnConnectionStateChanged();

                // Filters are added only after a successful connect; the same value/mask pair is
                // added for bus 2 in SetSecondaryBusSpeed.
                await this.Device.MessageFilter(1, OpenXCEnumeration.Action.ADD, 0x0700, 0xFF00);
                await this.Device.MessageFilter(1, OpenXCEnumeration.Action.ADD, 0x0600, 0xFF00);
            }
            return success;
        }

        private void Device_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // Both the lost and the state-changed events end here; the base notification is raised
            // without inspecting the event args.
            this.OnConnectionStateChanged();
        }

        public override async Task<Domain_Enumerations.ConnectionStatus> Disconnect()
        {
            // Raised before the disconnect is awaited, so listeners that read State at this moment
            // may still see the previous state.
            this.OnConnectionStateChanged();
            return (Domain_Enumerations.ConnectionStatus)await this.Device.DisconnectAsync();
        }

        public override IEnumerable<VehicleMessage> Request(VehicleMessage request)
        {
            lock (this.locker)
            {
                // Runs the async request synchronously under the lock so only one blocking request
                // is in flight at a time; it runs on the thread pool, so its awaits do not wait for
                // the caller's blocked context. Wait rethrows any fault, so the empty list branch
                // only covers a task that is not complete.
                var task = Task.Run(() => this.RequestAsync(request));
                task.Wait();
                if (task.IsCompleted)
                {
                    return task.Result;
                }
                else
                {
                    return new List<VehicleMessage>();
                }
            }
        }

        public async override Task<IEnumerable<VehicleMessage>> RequestAsync(VehicleMessage request, int timeout = 500, bool handleBusy = true)
        {
            // The trace file lives in the user's local application data folder; each append opens,
            // writes and closes it.
            string CommsLogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AppCanTrace.txt");

            // Single completion point shared by the timer and the reply handler; TrySet* lets
            // whichever fires second do nothing instead of throwing.
            var result = new TaskCompletionSource<IEnumerable<VehicleMessage>>();

            // A request while not connected ends here with ConnectionLostException; nothing is
            // subscribed, logged or sent.
            if (this.State != Domain_Enumerations.ConnectionStatus.Connected)
            {
                result.TrySetException(new ConnectionLostException());
                return await result.Task;
            }

            // Converted once and reused for the match check, the trace lines and any busy resend.
            Models.DiagnosticMessage messageOut = request.ToDiagnosticMessage();

            var responses = new List<VehicleMessage>();

            // One-shot timer, started only after the request is sent, so the timeout (500 ms by
            // default) counts from the send.
            var timer = new System.Timers.Timer();
            timer.AutoReset = false;
            timer.Interval = timeout;

            EventHandler<Models.DiagnosticMessage> diagnosticMessageHandler = null;

            // Action delegate for timer elapsed method
            System.Timers.ElapsedEventHandler handler = null;
            // On timeout the request succeeds with whatever replies were gathered, possibly none,
            // rather than failing.
            handler = new System.Timers.ElapsedEventHandler((object sender, System.Timers.ElapsedEventArgs args) =>
             {
                 timer.Enabled = false;
                 this.diagnosticMessageRecieved -= diagnosticMessageHandler;
                 result.TrySetResult(responses);
             });
            timer.Elapsed += handler;

            diagnosticMessageHandler = new EventHandler<Models.DiagnosticMessage>(async (object sender, Models.DiagnosticMessage response) =>
            {
                // Strips the first two bytes of the payload before the prefix checks; a payload
                // shorter than two bytes holds no reply address, so it is passed over here.
                if (response == null || response.Data.Length < 2)
                {
                    return;
                }
                byte[] ResponseByte = new byte[response.Data.Length - 2];
                Array.Copy(response.Data, 2, ResponseByte, 0, response.Data.Length - 2);
                String ResponseStr = ResponseByte.ConvertToHexString();

                // Replies whose payload starts with one of these six hex prefixes are not traced:
                // the empty LogLine makes the append write nothing and the network logger is
                // skipped.
                if (ResponseStr.StartsWith("22F405") || ResponseStr.StartsWith("22F467") || ResponseStr.StartsWith("220579") ||
                    ResponseStr.StartsWith("22057B") || ResponseStr.StartsWith("22042C") || ResponseStr.StartsWith("31034059"))
                {
                    LogLine = "";
                }
                else
                {
                    // Line format is the NRC in hex, then the first two data bytes in unpadded
                    // hex, then the payload; NRC 0 with bytes 0x07, 0xE8 gives "0   7E8    "
                    // followed by the payload.
                    LogLine = response.NegativeResponseCode.ToString("X") + "   " + response.Data[0].ToString("X") + response.Data[1].ToString("X") + "    " + ResponseStr + System.Environment.NewLine;
                    VirtualNetwork.CallLoggingInNetworkClass(response.NegativeResponseCode.ToString("X") + "   " + response.Data[0].ToString("X") + response.Data[1].ToString("X") + "    " + ResponseStr);
                }

                File.AppendAllText(CommsLogFile, LogLine);

                // A reply matches when its second byte minus 8 equals the request's second byte,
                // e.g. request 0xE0 against reply 0xE8. Every matched reply, including pending and
                // busy ones, is kept in the result.
                if (messageOut.Data[1] == (response.Data[1] - 8) || request.Address == 2015) // excludes bus messages unless broadcast
                {
                    responses.Add(response.ToVehicleMessage());
                    // Response pending stretches the wait to 20 s; toggling Enabled restarts the
                    // countdown from zero.
                    if (response.NegativeResponseCode == (int)NegativeResponseCode.RequestCorrectlyReceivedResponsePending)
                    {
                        timer.Enabled = false;
                        timer.Interval = 20000;
                        timer.Enabled = true;
                    }
                    else if (response.NegativeResponseCode == (int)NegativeResponseCode.BusyRepeatRequest && handleBusy)
                    {
                        timer.Enabled = false;
                        timer.Interval = 90000;
                        timer.Enabled = true;

                        // The resent command is traced with the same format and prefix exclusions
                        // as the first send.
                        byte[] ResentCommandByte = new byte[messageOut.Data.Length - 2];
                        Array.Copy(messageOut.Data, 2, ResentCommandByte, 0, messageOut.Data.Length - 2);
                        String ResentCommandStr = ResentCommandByte.ConvertToHexString();

                        if (ResentCommandStr.StartsWith("22F405") || ResentCommandStr.StartsWith("22F467") ||  ResentCommandStr.StartsWith("220579") ||
                            ResentCommandStr.StartsWith("22057B") || ResentCommandStr.StartsWith("22042C") || ResentCommandStr.StartsWith("31034059"))
                        {
                            LogLine = "";
                        }
                        else
                        {
                            LogLine = messageOut.NegativeResponseCode.ToString("X") + "   " + messageOut.Data[0].ToString("X") + messageOut.Data[1].ToString("X") + "    " + ResentCommandStr + System.Environment.NewLine;
                            VirtualNetwork.CallLoggingInNetworkClass(messageOut.NegativeResponseCode.ToString("X") + "   " + messageOut.Data[0].ToString("X") + messageOut.Data[1].ToString("X") + "    " + ResentCommandStr);
                        }

                        File.AppendAllText(CommsLogFile, LogLine);

                        // resend request and wait for full response
                        await this.Device.SendDiagnosticRequest(messageOut, OpenXCEnumeration.Action.ADD);
                    }
                    else if (request.Address != 2015)
                    {
                        timer.Enabled = false;
                        result.TrySetResult(responses);
                        this.diagnosticMessageRecieved -= diagnosticMessageHandler;
                    }
                }
            });
            // Attached before the send so a reply arriving immediately is not missed.
            this.diagnosticMessageRecieved += diagnosticMessageHandler;


            // Strips the first two bytes of the request; messageOut.Data must hold at least two
            // bytes or the array size is negative.
            byte[] CommandByte = new byte[messageOut.Data.Length - 2];
            Array.Copy(messageOut.Data, 2, CommandByte, 0, messageOut.Data.Length - 2);
            String CommandStr = CommandByte.ConvertToHexString();

            if (CommandStr.StartsWith("22F405") || CommandStr.StartsWith("22F467") || CommandStr.StartsWith("220579") ||
                CommandStr.StartsWith("22057B") || CommandStr.StartsWith("22042C") || CommandStr.StartsWith("31034059"))
            {
                LogLine = "";
            }
            else
            {
                LogLine = messageOut.NegativeResponseCode.ToString("X") + "   " + messageOut.Data[0].ToString("X") + messageOut.Data[1].ToString("X") + "    " + CommandStr + System.Environment.NewLine;
                VirtualNetwork.CallLoggingInNetworkClass(messageOut.NegativeResponseCode.ToString("X") + "   " + messageOut.Data[0].ToString("X") + messageOut.Data[1].ToString("X") + "    " + CommandStr);
            }

            File.AppendAllText(CommsLogFile, LogLine);

            // The replies, not the dongle's ack, end the request, so it does not wait for the ack.
            await this.Device.SendDiagnosticRequestAsync(messageOut, OpenXCEnumeration.Action.ADD);
            timer.Enabled = true;

            // A request with a positive frequency is cancelled right after it is sent, before any
            // reply is awaited.
            if (messageOut.Frequency > 0)
            {
                await this.Device.SendDiagnosticRequest(messageOut, OpenXCEnumeration.Action.CANCEL);
            }

            // Completes from the timer or the reply handler, or faults if either path throws into
            // the source; neither path sets an exception here.
            return await result.Task;
        }

        /// <summary>
        /// Requests run one after another, each with the default timeout and busy handling. An
        /// exception from any request ends the loop and discards the replies gathered so far.
        /// </summary>
        public async override Task<IEnumerable<VehicleMessage>> RequestMultipleAsync(IEnumerable<VehicleMessage> requests)
        {
            var responses = new List<VehicleMessage>();
            foreach (var request in requests)
            {
                responses.AddRange(await RequestAsync(request));
            }
            return responses;
        }

        /// <summary>
        /// Each element goes through Request and takes the lock separately; ToList runs every
        /// request before returning.
        /// </summary>
        public override IEnumerable<VehicleMessage> RequestMultiple(IEnumerable<VehicleMessage> requests) => requests.SelectMany(Request).ToList();

        public override async Task<bool> SetSecondaryBusSpeed(int speed)
        {
            // This initial value is never used, because the switch assigns or returns on every
            // path.
            OpenXCEnumeration.BusSpeed busSpeed = OpenXCEnumeration.BusSpeed.HIGH_SPEED;
            // Only 125000 and 500000, the speeds the dongle's bus setting names, are accepted; any
            // other speed returns false without touching the device.
            switch (speed)
            {
                case 125000: busSpeed = OpenXCEnumeration.BusSpeed.MEDIUM_SPEED; break;
                case 500000: busSpeed = OpenXCEnumeration.BusSpeed.HIGH_SPEED; break;
                default: return false;  // invalid setup so return false
            }

            // Configure the HS and MS Bus
            var response = await this.Device.ConfigureSecondaryBus(busSpeed);
            if (response)
            {
                // Bus-2 filters are added only after the bus configuration reports success.
                await this.Device.MessageFilter(2, OpenXCEnumeration.Action.ADD, 0x0700, 0xff00);
                await this.Device.MessageFilter(2, OpenXCEnumeration.Action.ADD, 0x0600, 0xff00);
            }

            return response;
        }

        private void ReceiveDiagnosticMessage(object sender, PropertyChangedEventArgs e)
        {
            // Drains the whole queue per notification, so one PropertyChanged can deliver several
            // messages. Each goes to pending request handlers first, then to the Consumer.
            while (this.responder.Buffer.TryDequeue(out var message))
            {
                this.diagnosticMessageRecieved?.Invoke(this, message);
                this.Consumer.Consume(message.ToVehicleMessage());
            }
        }

        public async override Task<String> GetFirmwareVersionAsync()
        {
            return await this.Device.GetFirmwareVersionAsync();
        }

        public async override Task<byte[]> SendFirmwareUpdateAsync(int command, byte[] buffer)
        {
            return await this.Device.SendFirmwareUpdateAsync(command, buffer);
        }

        /// <summary>
        /// Sends the ADD action only; any replies arrive through ReceiveDiagnosticMessage and the
        /// Consumer, not as a return value.
        /// </summary>
        public async override Task StartPeriodicMessage(VehicleMessage request)
        {
            var message = request.ToDiagnosticMessage();
            await this.Device.SendDiagnosticRequest(message, OpenXCEnumeration.Action.ADD);
        }

        public async override Task StopPeriodicMessage(VehicleMessage request)
        {
            // The request is converted again here, so it must yield the same diagnostic message
            // that started the periodic send for the CANCEL to match it.
            var message = request.ToDiagnosticMessage();
            await this.Device.SendDiagnosticRequest(message, OpenXCEnumeration.Action.CANCEL);
        }
        #endregion
    }
}
