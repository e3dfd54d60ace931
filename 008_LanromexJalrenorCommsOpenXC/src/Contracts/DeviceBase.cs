using Lanromex.Jalrenor.Comms.OpenXC.Commands;
using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;
using Lanromex.Jalrenor.Comms.OpenXC.Factories;
using Lanromex.Jalrenor.Comms.OpenXC.Models;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Comms.OpenXC.Contracts
{
    /// <summary>
    /// Base class that all device implementations must inherit from.
    /// Provides properties and methods that can be used on all device implementations.
    /// </summary>
    public abstract class DeviceBase
    {
        /// <summary>
        /// Milliseconds each wait loop polls before giving up; flash status and file requests wait
        /// twice this, 5000 ms.
        /// </summary>
        private static readonly int METHOD_TIMEOUT = 2500;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="name">The name of the device.</param>
        public DeviceBase(string name)
        {
            // Responders are created here so every derived device has them before its own
            // constructor body runs.
            Name = name;
            InitializeResponders();
        }

        #region Public Abstracts
        /// <summary>
        /// Flag to indicate if the interface is open and unavailable to receive bytes to send.
        /// </summary>
        public abstract bool IsOpen { get; }

        /// <summary>
        /// Connects the device.
        /// </summary>
        /// <returns>Returns the ConnectionState to indicate if connect succeeded.</returns>
        public abstract Task<ConnectionState> ConnectAsync();

        /// <summary>
        /// Disconnects the device.
        /// </summary>
        /// <returns>Returns the ConnectionState to indicate if disconnect succeeded.</returns>
        public abstract Task<ConnectionState> DisconnectAsync();

        /// <summary>
        /// Writes a command to the device.
        /// </summary>
        /// <param name="command">The command to write.</param>
        /// <returns>Returns Task&lt;bool&gt; indicating if the write succeeded or not.</returns>
        public abstract Task<bool> Write<T>(T command);

        /// <summary>
        /// The name of the device
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The firmware version of the device
        /// </summary>
        public string? FirmwareVersion { get; set; }

        /// <summary>
        /// Flash status of the device
        /// </summary>
        public string? FlashStatus { get; set; }

        /// <summary>
        /// the receive response of the device
        /// </summary>
        public byte[]? FileCmd { get; set; }

        /// <summary>
        /// The device id of the device.
        /// </summary>
        public string? DeviceId { get; set; }

        /// <summary>
        /// Getter that returns the connection state.
        /// </summary>
        public virtual ConnectionState ConnectionState => IsOpen ? ConnectionState.Connected : ConnectionState.Disconnected;

        /// <summary>
        /// The type of connection that the interface uses to the hardware.
        /// </summary>
        public ConnectionType ConnectionType { get; set; }

        /// <summary>
        /// The response builder from raw bytes read.
        /// </summary>
        public ByteResponseBuilder? ResponseBuilder { get; set; }

        /// <summary>
        /// The serial responders that enable consumers to determine what do with the serial response.
        /// </summary>
        public List<ResponderBase>? Responders { get; private set; }

        /// <summary>
        /// The responder for diagnostic messages.
        /// </summary>
        public DiagnosticMessageResponder? DiagnosticMessageResponder { get; private set; }

        /// <summary>
        /// The responder for CAN messages.
        /// </summary>
        public CanMessageResponder? CanMessageResponder { get; private set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the firmware version from the device.
        /// </summary>
        /// <returns>Returns the firmware version, or null if none was received.</returns>
        public async Task<string?> GetFirmwareVersionAsync()
        {
            // A cached value is returned without writing; it is cleared only by assigning null to
            // the property.
            if (this.FirmwareVersion != null)
            {
                return this.FirmwareVersion;
            }   

            // The reply does not come back through Write; the responder handler sets
            // FirmwareVersion, and this loop polls for it.
            if (await Write(new FirmwareVersion()))
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                while (this.FirmwareVersion == null)
                {
                    if (stopWatch.ElapsedMilliseconds > METHOD_TIMEOUT)
                    {
                        stopWatch.Stop();
                        return null;
                    }
                    // A one millisecond delay yields between checks, so the loop waits without
                    // blocking the caller's thread.
                    await Task.Delay(1);
                }

                return this.FirmwareVersion;
            }

            return null;
        }

        /// <summary>
        /// Get the flash status of the device.
        /// </summary>
        /// <returns>Returns the flash status, or null if none was received.</returns>
        public async Task<string?> GetFlashStatusAsync(byte write, FlashMessage? message = null)
        {
            // Any cached status short-circuits, including when write asks for a new command, so
            // callers must clear FlashStatus to force a fresh request.
            if (this.FlashStatus != null)
            {
                return this.FlashStatus;
            }
            // With write 0 nothing is sent and the method only waits for a status already on its
            // way.
            var written = true;
            // Write 1 sends a plain status query; any value above 1 sends the supplied message.
            if (write == 1)
            {
                 written = await Write(new FlashStatus());

            }
            else if (write > 1)
            {
                 written = await Write(new FlashStatus(message));

            }
            if (written)
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                while (this.FlashStatus == null)
                {
                    // Flash status gets twice the normal timeout, 5000 ms.
                    if (stopWatch.ElapsedMilliseconds > (2 * METHOD_TIMEOUT))
                    {
                        stopWatch.Stop();
                        return null;
                    }
                    await Task.Delay(1);
                }

                return this.FlashStatus;
            }

            return null;
        }

        /// <summary>
        /// Sends a file operation request to the device.
        /// </summary>
        /// <param name="operation">The file operation.</param>
        /// <param name="size">The size sent with the operation.</param>
        /// <param name="message">Optional data sent after the header.</param>
        /// <returns>Returns the bytes of the response, or null if none was received.</returns>
        public async Task<byte[]?> FileRequest(FileOperation operation, int size, FileMessage message)
        {

            // The payload is a four byte header followed by the caller's data, so 10 data bytes
            // give a 14 byte array.
            FileMessage fileMessage = new FileMessage();

            if (message != null && message.Data != null)
            {
                fileMessage.Data = new byte[4 + message.Data.Length];
                for (int i = 0; i < message.Data.Length; i++)
                {
                    fileMessage.Data[i + 4] = message.Data[i];
                }
            }
            else
            {
                fileMessage.Data = new byte[4];
                
            }
            // Byte 0 holds the operation and bytes 1 to 3 the size, big-endian, so only the low 24
            // bits of size are sent; size 0x012345 gives 0x01, 0x23, 0x45.
            fileMessage.Data[0] = (byte)operation;
            fileMessage.Data[1] = (byte)(size >> 16);
            fileMessage.Data[2] = (byte)(size >> 8);
            fileMessage.Data[3] = (byte)size;

            // FileCmd is reset before sending, so only this request's reply ends the wait.
            this.FileCmd = null;
            if (await Write(new FileCmd(fileMessage)))
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                while (this.FileCmd == null)
                {
                    if (stopWatch.ElapsedMilliseconds > (2 * METHOD_TIMEOUT))
                    {
                        stopWatch.Stop();
                        return null;
                    }
                    await Task.Delay(1);
                }

                return this.FileCmd;
            }

            return null;
        }

        /// <summary>
        /// Gets the unique device id of the device.
        /// </summary>
        /// <returns>Returns the device id, or null if none was received.</returns>
        public async Task<string?> GetDeviceIdAsync()
        {
            if (this.DeviceId != null)
            {
                return this.DeviceId;
            }

            if (await Write(new DeviceId()))
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                while (this.DeviceId == null)
                {
                    if (stopWatch.ElapsedMilliseconds > METHOD_TIMEOUT)
                    {
                        stopWatch.Stop();
                        return null;
                    }
                    await Task.Delay(1);
                }

                return this.DeviceId;
            }

            return null;
        }

        /// <summary>
        /// Sends a secondary bus message for initial configuration. 
        /// You must pass in a BusSpeed indicating what speed to use.
        /// </summary>
        /// <param name="speed">The bus speed to set.</param>
        /// <returns>Returns Task&lt;bool&gt; indicating if the write succeeded or not.</returns>
        public async Task<bool> ConfigureSecondaryBus(BusSpeed speed)
        {
            // Responders holds exactly one CommandResponder, added in InitializeResponders, so
            // this lookup finds it.
            CommandResponder commandResponder = (CommandResponder)Responders.FirstOrDefault(x => x.GetType() == typeof(CommandResponder));
            if (await Write(new ConfigureSecondaryBus(speed)))
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                // Command replies are keyed by CommandType, so only one reply of each type can be
                // pending at a time.
                while (!commandResponder.Buffer.ContainsKey(CommandType.ConfigureBus))
                {
                    if (stopWatch.ElapsedMilliseconds > METHOD_TIMEOUT)
                    {
                        stopWatch.Stop();
                        return false;
                    }
                    await Task.Delay(1);
                }

                bool commandResponse = commandResponder.Buffer[CommandType.ConfigureBus].Status;
                // The reply is removed after reading so the next request of the same type waits
                // for its own reply.
                commandResponder.Buffer.Remove(CommandType.ConfigureBus);

                return commandResponse;
            }

            return false;
        }

        /// <summary>
        /// Sends a message to the device requesting a response from the provided diagnostic parameters.
        /// </summary>
        /// <param name="message">DiagnosticMessage.</param>
        /// <param name="action">Indicates if a subscriber should ADD or CANCEL.</param>
        /// <returns>Returns Task&lt;bool&gt;.</returns>
        public async Task<bool> SendDiagnosticRequest(DiagnosticMessage message, Action action = Action.ADD)
        {
            CommandResponder commandResponder = (CommandResponder)Responders.FirstOrDefault(x => x.GetType() == typeof(CommandResponder));

            if (await Write(new DiagnosticRequest(action, message)))
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                while (!commandResponder.Buffer.ContainsKey(CommandType.DiagnosticRequest))
                {
                    if (stopWatch.ElapsedMilliseconds > METHOD_TIMEOUT)
                    {
                        stopWatch.Stop();
                        return false;
                    }
                    // This loop polls every 5 ms instead of 1 ms; the timeout stays the same.
                    await Task.Delay(5);
                }

                bool commandResponse = commandResponder.Buffer[CommandType.DiagnosticRequest].Status;
                commandResponder.Buffer.Remove(CommandType.DiagnosticRequest);

                return commandResponse;
            }

            return false;
        }

        /// <summary>
        /// Sends a message to the device requesting a response from the provided diagnostic parameters.
        /// </summary>
        /// <param name="message">DiagnosticMessage.</param>
        /// <param name="action">Indicates if a subscriber should ADD or CANCEL.</param>
        /// <returns>Returns Task&lt;bool&gt;.</returns>
        public async Task<bool> SendDiagnosticRequestAsync(DiagnosticMessage message, Action action = Action.ADD)
        {
            // Sends without waiting for a reply; the result only reports whether the write
            // succeeded.
            return await Write(new DiagnosticRequest(action, message));
        }

        /// <summary>
        /// Sends a command message to set a filter per the VI bus, action, filter ID (pattern), and bitmask parameters.
        /// </summary>
        /// <param name="bus">The bus to filter on.</param>
        /// <param name="action">The action ADD or REMOVE</param>
        /// <param name="pattern">The CAN message pattern to filter on. Pattern = CAN Message ID.</param>
        /// <param name="mask">The bitmask to filter the pattern.</param>
        /// <returns>Returns Task&lt;FilterResponse&gt;.</returns>
        public async Task<FilterResponse> MessageFilter(int bus, Action action, int pattern, int mask)
        {
            CommandResponder commandResponder = (CommandResponder)Responders.FirstOrDefault(x => x.GetType() == typeof(CommandResponder));

            bool commandWritten = await Write(new MessageFilter(bus, action, pattern, mask));

            // Only ADD waits for a reply, because the reply carries the new filter id.
            if (commandWritten && action == Action.ADD)
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                while (!commandResponder.Buffer.ContainsKey(CommandType.Filter))
                {
                    if (stopWatch.ElapsedMilliseconds > METHOD_TIMEOUT)
                    {
                        stopWatch.Stop();
                        return new FilterResponse(false, 0);
                    }
                    await Task.Delay(1);
                }

                CommandResponse commandResponse = commandResponder.Buffer[CommandType.Filter];
                commandResponder.Buffer.Remove(CommandType.Filter);
                FilterResponse filterResponse = new FilterResponse(commandResponse.Status, 0);
                if (commandResponse.Status)
                {
                    // On success the reply message holds the filter id as decimal text; int.Parse
                    // throws if it holds anything else.
                    filterResponse.FilterID = int.Parse(commandResponse.Message);
                }

                return filterResponse;
            }
            // A non-ADD action reports success as soon as the write succeeds, with filter id 0.
            if (commandWritten)
            {
                return new FilterResponse(true, 0);
            }

            return new FilterResponse(false, 0);
        }

        /// <summary>
        /// Request the battery voltage of the VI.
        /// </summary>
        /// <returns>Returns Task&lt;BatteryVoltageResponse&gt;.</returns>
        public async Task<BatteryVoltageResponse> ReadBatteryVoltage()
        {
            CommandResponder commandResponder = (CommandResponder)Responders.FirstOrDefault(x => x.GetType() == typeof(CommandResponder));

            if (await Write(new RequestBatteryVoltage()))
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                while (!commandResponder.Buffer.ContainsKey(CommandType.BatteryVoltage))
                {
                    if (stopWatch.ElapsedMilliseconds > METHOD_TIMEOUT)
                    {
                        stopWatch.Stop();
                        return new BatteryVoltageResponse(false, 0);
                    }
                    await Task.Delay(1);
                }

                CommandResponse commandResponse = commandResponder.Buffer[CommandType.BatteryVoltage];
                commandResponder.Buffer.Remove(CommandType.BatteryVoltage);
                BatteryVoltageResponse batteryVoltageResponse = new BatteryVoltageResponse(commandResponse.Status, 0);
                if (commandResponse.Status)
                {
                    // The voltage is parsed as a whole number from the reply text; int.Parse
                    // throws on a decimal point.
                    batteryVoltageResponse.Voltage = int.Parse(commandResponse.Message);
                }
                return batteryVoltageResponse;
            }

            return new BatteryVoltageResponse(false, 0);
        }

        /// <summary>
        /// Writes a firmware update step and returns the reply message as ASCII bytes, or null on
        /// write failure, timeout or a failed status.
        /// </summary>
        public async Task<byte[]?> SendFirmwareUpdateAsync(int command, byte[] buffer)
        {
            CommandResponder commandResponder = (CommandResponder)Responders.FirstOrDefault(x => x.GetType() == typeof(CommandResponder));

            if (await Write(new FirmwareUpdate(command, buffer)))
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                while (!commandResponder.Buffer.ContainsKey(CommandType.FirmwareUpdate))
                {
                    if (stopWatch.ElapsedMilliseconds > METHOD_TIMEOUT)
                    {
                        stopWatch.Stop();
                        return null;
                    }
                    await Task.Delay(1);
                }

                CommandResponse commandResponse = commandResponder.Buffer[CommandType.FirmwareUpdate];
                commandResponder.Buffer.Remove(CommandType.FirmwareUpdate);

                if (commandResponse.Status)
                {
                    // ASCII turns any character above 127 into '?', so the reply text must be
                    // ASCII to survive.
                    return Encoding.ASCII.GetBytes(commandResponse.Message);
                }
                return null;
            }

            return null;
        }

        /// <summary>
        /// Initializes and starts the responders.
        /// </summary>
        public void InitializeResponders()
        {
            // Calling this again replaces every responder and the response builder; handlers on
            // the old command responder stay attached to it.
            Responders = new List<ResponderBase>();

            // The builder gets this device so it can pass parsed replies to its responders.
            ResponseBuilder = new ByteResponseBuilder(this);

            // Initialize responders
            CommandResponder commandResponder = new CommandResponder();
            // This handler fills the cached properties that the Get methods poll.
            commandResponder.PropertyChanged += CommandResponder_PropertyChanged;
            DiagnosticMessageResponder = new DiagnosticMessageResponder();
            CanMessageResponder = new CanMessageResponder();

            // Add responders
            Responders.Add(commandResponder);
            Responders.Add(DiagnosticMessageResponder);
            Responders.Add(CanMessageResponder);
        }

        /// <summary>
        /// An event handler that watches buffers for specific message types and will remove the buffered response and update a property.
        /// </summary>
        /// <param name="sender">The contract from which the event is raised.</param>
        /// <param name="e">Arguments about the event</param>
        private void CommandResponder_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only one buffered type is handled per change, in this order; the others wait for a
            // later change notification.
            CommandResponder responder = (CommandResponder)sender;
            if (responder.Buffer.ContainsKey(CommandType.FirmwareVersion))
            {
                FirmwareVersion = responder.Buffer[CommandType.FirmwareVersion].Message;
                responder.Buffer.Remove(CommandType.FirmwareVersion);
            }
            else if (responder.Buffer.ContainsKey(CommandType.DeviceId))
            {
                DeviceId = responder.Buffer[CommandType.DeviceId].Message;
                responder.Buffer.Remove(CommandType.DeviceId);
            }
            else if (responder.Buffer.ContainsKey(CommandType.FlashStatus))
            {
                FlashStatus = responder.Buffer[CommandType.FlashStatus].Message;
                responder.Buffer.Remove(CommandType.FlashStatus);
            }
            else if (responder.Buffer.ContainsKey(CommandType.File))
            {

                // File replies use the byte form of the response, not Message.
                FileCmd = responder.Buffer[CommandType.File].MessageBytes;
                responder.Buffer.Remove(CommandType.File);

            }
        }
        #endregion
    }
}
