/*
 * Stores the reply to each request-style command, keyed by command type. The byte overload accepts
 * only the command bytes that decode to CommandResponse; it decodes them, logs them when a logger
 * is given, and passes them to the typed overload. That overload adds the reply to the dictionary
 * and raises a property change. A reply whose type is already present is rejected, so the entry
 * must be removed before the next reply of that type is kept.
 */
using Lanromex.Jalrenor.Comms.OpenXC.Commands;
using Lanromex.Jalrenor.Comms.OpenXC.Converters;
using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;

using System;
using System.Collections.Generic;

namespace Lanromex.Jalrenor.Comms.OpenXC.Factories
{
    internal class CommandResponder : ResponderBase
    {
        /// <summary>
        /// Holds at most one response for each command type.
        /// </summary>
        public Dictionary<CommandType, CommandResponse> Buffer { get; private set; }

        public CommandResponder()
        {
            Buffer = new Dictionary<CommandType, CommandResponse>();
        }

        public override bool TryAdd(byte[] response, Action<string> LogMessages = null)
        {
            CommandType commandType = (CommandType)response[0];

            bool success;

            if (commandType == CommandType.FirmwareVersion ||
                commandType == CommandType.DeviceId ||
                commandType == CommandType.DiagnosticRequest ||
                commandType == CommandType.ConfigureBus ||
                commandType == CommandType.Filter ||
                commandType == CommandType.BatteryVoltage ||
                commandType == CommandType.FirmwareUpdate ||
                commandType == CommandType.File ||
                commandType == CommandType.FlashStatus)
            {
                try
                {
                    CommandResponse message = CommandConverter.Deserialize<CommandResponse>(response);

                    // Only a non-empty text message is logged, but the response is stored either
                    // way.
                    if (message != null && !string.IsNullOrEmpty(message.Message) && LogMessages != null)
                    {
                        LogMessages($"Response : [COMMAND Message] - {message.Message} , [COMMAND STATUS] - {message.Status}");
                    }

                    success = TryAdd(message);
                }
                catch
                {
                    success = false;
                }
            }
            else
            {
                return false;
            }

            return success;
        }

        public bool TryAdd(CommandResponse commandResponse)
        {
            try
            {
                // Dictionary.Add throws on a duplicate key and the catch turns that into false, so
                // the first stored reply of a type stays; the change notification fires only after
                // a successful add.
                Buffer.Add(commandResponse.Type, commandResponse);
                NotifyPropertyChanged();

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
