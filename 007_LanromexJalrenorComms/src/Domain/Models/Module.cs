/*
 * Models one diagnostic module on a vehicle network and runs its request and reply exchanges
 * through Network.CommunicationInterface. PingAsync is the probe: it sets Specification, Session,
 * Equipped and IsResponding. The trouble-code methods read Specification to pick GGDS or GDS
 * message variants, and the session methods ping again to confirm a change. Every request needs
 * Network and LogicalNetwork set; it goes on bus 1 when the logical network includes pin 6,
 * otherwise on bus 2. Replies are matched to this module at Address plus 8. Trouble-code replies
 * become DiagnosticTroubleCode lists, and a flag for each code is looked up in the master module
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Comms.Domain.Contracts;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Exceptions;
using Lanromex.Jalrenor.Comms.Exceptions;
using Newtonsoft.Json;
using Lanromex.Jalrenor.Data.Zentanix.Models.BaseData;

namespace Lanromex.Jalrenor.Comms.Domain.Models
{
    /// <summary>
    /// Instances are shared by the session, trouble-code and data-identifier calls below, so state
    /// set by one call, mainly Specification and Session, changes what later calls send.
    /// </summary>
    public class Module
    {
        [JsonIgnore]
        public VirtualNetwork Network { get; set; }

        [JsonIgnore]
        public Network PhysicalNetwork { get; set; }

        [JsonIgnore]
        public Network LogicalNetwork { get; set; }

        [Required, StringLength(60, MinimumLength = 2)]
        public string Name { get; set; }

        [Required, StringLength(6, MinimumLength = 2)]
        public string Acronym { get; set; }

        [Required, StringLength(6, MinimumLength = 2)]
        public int Address { get; set; }

        [JsonIgnore]
        public Specification Specification { get; set; }

        /// <summary>
        /// Only PingAsync assigns this, from the first payload byte of a success reply, so it
        /// reflects the module's session as of the latest ping.
        /// </summary>
        [JsonIgnore]
        public Session Session { get; private set; }

        /// <summary>
        /// Counts only continuous-memory codes; a module with on-demand codes alone reports false
        /// here.
        /// </summary>
        public bool HasTroubleCodes { get { return ContinuousMemoryTroubleCodes?.Count > 0; } }

        /// <summary>
        /// Builds a new list on every read, continuous-memory codes first and then on-demand ones,
        /// so changes to the result do not reach either source list.
        /// </summary>
        public List<DiagnosticTroubleCode> AllTroubleCodes
        {
            get
            {
                var allTroubleCodes = new List<DiagnosticTroubleCode>();

                if (this.ContinuousMemoryTroubleCodes != null)
                    allTroubleCodes.AddRange(this.ContinuousMemoryTroubleCodes);

                if (this.OnDemandTroubleCodes != null)
                    allTroubleCodes.AddRange(this.OnDemandTroubleCodes);

                return allTroubleCodes;
            }
        }

        public List<DiagnosticTroubleCode> OnDemandTroubleCodes { get; set; } = new List<DiagnosticTroubleCode>();

        public List<DiagnosticTroubleCode> ContinuousMemoryTroubleCodes { get; set; } = new List<DiagnosticTroubleCode>();

        [JsonIgnore]
        public bool Equipped { get; set; }

        [JsonIgnore]
        public bool Cancel { get; set; }

        /// <summary>
        /// Set by PingAsync, cleared when a trouble-code request gets no reply twice, and otherwise
        /// changed only through ResetResponding.
        /// </summary>
        [JsonIgnore]
        public bool IsResponding { get; private set; }

        [JsonIgnore]
        public bool IsDiscovered { get; set; }

        [JsonIgnore]
        public bool IsDataloggerEnabled { get; set; }

        private List<IDataIdentifier> _dataIdentifiers;
        [JsonIgnore]
        public List<IDataIdentifier> DataIdentifiers
        {
            get { return _dataIdentifiers; }
            set { _dataIdentifiers = value; }
        }

        /// <summary>
        /// Static, so one array is shared by all Module instances; CheckFormat04DTCSupport
        /// overwrites it each time it reaches the override branch.
        /// </summary>
        public static NodeType1[] NodeToMdxMapping { get; set; }

        /// <summary>
        /// Starts with an empty list so Did, SubField and DiscoverModule can enumerate it before
        /// any identifier is added.
        /// </summary>
        public Module() => this.DataIdentifiers = new List<IDataIdentifier>();

        /// <summary>
        /// Blocks the caller until the async ping completes on a pool thread; Task.Result wraps any
        /// fault in an AggregateException, though PingAsync itself returns false on errors.
        /// </summary>
        public bool Ping() => Task.Run(async () => await this.PingAsync()).Result;

        /// <summary>
        /// Lets callers force the responding flag without sending anything, for example to mark a
        /// module as silent before a new ping.
        /// </summary>
        public void ResetResponding(bool value) => this.IsResponding = value;

        /// <summary>
        /// Succeeds when any reply arrives within 500 ms. Any reply marks the module GDS, and a
        /// success reply whose first byte is one of the three known session values upgrades it to
        /// GGDS and records that session.
        /// </summary>
        public async Task<bool> PingAsync()
        {
            try
            {
                var messageRequest = VehicleMessage.Ping;
                messageRequest.Address = this.Address;
                // Bus 1 when pin 6 is on the logical network, otherwise bus 2; the same rule is
                // repeated before every request in this class.
                messageRequest.Bus = this.LogicalNetwork.Pins.Contains(6) ? 1 : 2;

                var responses = await this.Network.CommunicationInterface.RequestAsync(messageRequest, 500, true);
                if (responses.Count() > 0)
                {
                    // Set before looking at reply contents, so a module whose replies are all
                    // negative still counts as GDS, Equipped and responding.
                    this.Specification = Specification.GDS;

                    foreach (var response in responses)
                    {
                        switch (response.NegativeResponseCode)
                        {
                            case Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode.Success:
                                // Only success replies are inspected, and Payload[0] is compared
                                // with the Session enumeration values; a success reply with an
                                // unlisted first byte leaves Specification at GDS.
                                if (response.Payload[0] == (byte)Lanromex.Jalrenor.Comms.Domain.Enumerations.Session.DefaultSession || response.Payload[0] == (byte)Lanromex.Jalrenor.Comms.Domain.Enumerations.Session.ProgrammingSession || response.Payload[0] == (byte)Lanromex.Jalrenor.Comms.Domain.Enumerations.Session.ExtendedDiagnosticSession)
                                {
                                    this.Specification = Domain.Enumerations.Specification.GGDS;
                                    this.Session = (Lanromex.Jalrenor.Comms.Domain.Enumerations.Session)response.Payload[0];
                                }
                                break;
                            default: break;
                        }
                    }

                    this.Equipped = true;
                    this.IsResponding = true;
                }
                else
                {
                    // Equipped is left as it was, so a module that answered once stays equipped
                    // after it goes quiet.
                    this.IsResponding = false;
                }

                return this.IsResponding;
            }
            catch (Exception)
            {
                // Any exception, including a null Network or LogicalNetwork, ends as false here
                // without changing IsResponding or Specification.
                return false;
            };
        }

        /// <summary>
        /// Returns true only if the follow-up ping shows the module in the extended diagnostic
        /// session, so the answer to the session request itself is never examined.
        /// </summary>
        public async Task<bool> EnterDiagnosticSessionControlAsync()
        {
            // Refreshes Specification and Session first; its result is ignored, so the session
            // request is sent even when the module did not answer.
            await this.PingAsync();
            var messageRequest = VehicleMessage.DiagnosticSessionControlIgnoreResponse;
            messageRequest.Address = this.Address;
            messageRequest.Bus = this.LogicalNetwork.Pins.Contains(6) ? 1 : 2;

            await this.Network.CommunicationInterface.RequestAsync(messageRequest, 100, true);

            // Short-circuits, so Session is compared only when the second ping got a reply.
            if ((await this.PingAsync()) && this.Session == Lanromex.Jalrenor.Comms.Domain.Enumerations.Session.ExtendedDiagnosticSession)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends the default-session request to the fixed address 0x7DF rather than to this
        /// module's Address, once on each bus, then confirms this module's state with a ping.
        /// </summary>
        public async Task<bool> ReturnToDefaultSession()
        {
            await this.PingAsync();
            var messageRequest = VehicleMessage.DefaultSessionControl;
            messageRequest.Address = 0x7DF;
            messageRequest.Bus = this.LogicalNetwork.Pins.Contains(6) ? 1 : 2;
            await this.Network.CommunicationInterface.RequestAsync(messageRequest, 100, true);
            // Same pin-6 test with the bus numbers swapped, so the second send always goes to the
            // bus the first one skipped.
            messageRequest.Bus = this.LogicalNetwork.Pins.Contains(6) ? 2 : 1;
            await this.Network.CommunicationInterface.RequestAsync(messageRequest, 100, true);

            // Gives modules half a second to switch sessions before the confirming ping reads
            // Session.
            await Task.Delay(500);

            if ((await this.PingAsync()) && this.Session == Lanromex.Jalrenor.Comms.Domain.Enumerations.Session.DefaultSession)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends the DTC-setting-off message on both buses with no address set here, then sends
        /// DTC-setting-on to this module. The result is true only when one of the on-message
        /// replies is a success.
        /// </summary>
        public async Task<bool> SetControlDTCSettingOn()
        {
            var dtcSettingOffMessage = VehicleMessage.ControlDTCSettingOff;
            dtcSettingOffMessage.Bus = this.LogicalNetwork.Pins.Contains(6) ? 1 : 2;
            await this.Network.CommunicationInterface.RequestAsync(dtcSettingOffMessage, 100, true);
            dtcSettingOffMessage.Bus = this.LogicalNetwork.Pins.Contains(6) ? 2 : 1;
            await this.Network.CommunicationInterface.RequestAsync(dtcSettingOffMessage, 100, true);

            var controlDTCSettingOnMessage = VehicleMessage.ControlDTCSettingOn;
            controlDTCSettingOnMessage.Address = this.Address;
            controlDTCSettingOnMessage.Bus = this.LogicalNetwork.Pins.Contains(6) ? 1 : 2;
            var responses = await this.Network.CommunicationInterface.RequestAsync(controlDTCSettingOnMessage, 500, true);

            // A null reply collection ends as false rather than throwing, unlike the trouble-code
            // methods, which call Count on it.
            if (responses != null)
            {
                if (responses.Any(x => x.NegativeResponseCode == Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode.Success))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the continuous-memory codes, stores them in ContinuousMemoryTroubleCodes and
        /// returns that same list. Call PingAsync first so Specification selects the right request
        /// and parser layout.
        /// </summary>
        public async Task<IEnumerable<DiagnosticTroubleCode>> RequestContinuousMemoryTroubleCodesAsync()
        {
            // Any Specification other than GGDS, including an unset one, uses the GDS request.
            var message = this.Specification == Specification.GGDS ? VehicleMessage.GgdsDtcRequest : VehicleMessage.GdsDtcRequest;
            message.Address = this.Address;
            message.Bus = this.LogicalNetwork.Pins.Contains(6) ? 1 : 2;
            var messageResponses = await this.Network.CommunicationInterface.RequestAsync(message, 500, true);

            // One retry with the same message; only two empty attempts in a row count as no
            // response.
            if (messageResponses.Count() <= 0)
            {
                messageResponses = await this.Network.CommunicationInterface.RequestAsync(message, 500, true);
                if (messageResponses.Count() <= 0)
                {
                    // Cleared before throwing so later callers see the module as silent without
                    // pinging it again.
                    this.IsResponding = false;
                    throw new NoResponseException();
                }
            }

            // Takes the last reply, the module's final answer after any pending (0x78) or busy
            // (0x21) replies; a negative one throws NegativeResponseException with its code.
            var lastMessageResponse = messageResponses.Last();
            switch (lastMessageResponse.NegativeResponseCode)
            {
                case Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode.Success:
                    this.ContinuousMemoryTroubleCodes = this.ParseTroubleCodes(lastMessageResponse);
                    break;
                default: throw new NegativeResponseException(lastMessageResponse.NegativeResponseCode);
            }

            return this.ContinuousMemoryTroubleCodes;
        }

        /// <summary>
        /// Requests to clear continuous memory trouble codes.
        /// Most modules will need to be in extended diagnostics session to clear continuous memory trouble codes. 
        /// If not the module will return availableConditionsNotSatisfied code. 
        /// The code calling this method should make sure the module is in the proper diagnostic session before calling this method. 
        /// </summary>
        /// <param name="readDtcs">Optional. If set to true this method will call RequestContinuousMemoryTroubleCodesAsync immediately after successfully clearing trouble codes.</param>
        /// <returns>List of diagnostic trouble codes. Id readDtcs is set to false, this method will return an empty list if the clear is successful.</returns>
        public async Task<IEnumerable<DiagnosticTroubleCode>> ClearContinuousMemoryTroubleCodesAsync(bool readDtcs = false)
        {
            // As in the read, GGDS selects its own clear request and every other Specification
            // uses the GDS one.
            var message = this.Specification == Specification.GGDS ? VehicleMessage.GgdsClearDtcRequest : VehicleMessage.GdsClearDtcRequest;
            message.Address = this.Address;
            message.Bus = this.LogicalNetwork.Pins.Contains(6) ? 1 : 2;
            var messageResponses = await this.Network.CommunicationInterface.RequestAsync(message, 500, true);

            // The last reply is the module's final answer; no reply at all throws
            // InvalidOperationException here.
            var lastMessageResponse = messageResponses.Last();

            try
            {
                // Exceptions from the switch, including ones from the follow-up read, are replaced
                // by InvalidOperationException.
                switch (lastMessageResponse.NegativeResponseCode)
                {
                    case Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode.Success:
                        if (readDtcs)
                        {

                            // The fresh read replaces ContinuousMemoryTroubleCodes and becomes
                            // this method's result.
                            return await this.RequestContinuousMemoryTroubleCodesAsync();
                        }
                        else
                        {
                            // On a successful clear without a read-back, the stored
                            // ContinuousMemoryTroubleCodes list is not changed.
                            return new List<DiagnosticTroubleCode>();
                        }

                    default: throw new InvalidOperationException($"Module {this.Acronym} responded to request for CMDTC's with '{lastMessageResponse.NegativeResponseCode.ToString()}' ");
                }
            }
            catch (Exception)
            {
                throw new InvalidOperationException($"Module {this.Acronym} responded to request for CMDTC's with '{lastMessageResponse.NegativeResponseCode.ToString()}' ");
            }
        }

        /// <summary>
        /// Reads every data identifier that has subfields, or with dataloggerOnly only those with a
        /// datalogger-enabled subfield. Returns true when all reads ran without Cancel being seen.
        /// </summary>
        public async Task<bool> DiscoverModule(bool dataloggerOnly = false)
        {
            var discoverableDids = new List<IDataIdentifier>();
            foreach (var did in this.DataIdentifiers)
            {
                if (this.Cancel)
                    break;

                // Removes duplicates by Id, keeping the first identifier in list order; for
                // example, two entries with Id 0xF190 lead to a single read.
                if (!discoverableDids.Any(x => x.Id == did.Id))
                {
                    // One enabled subfield is enough to include the identifier; the inner break
                    // stops scanning its remaining fields.
                    if (dataloggerOnly && did.SubFields != null)
                    {
                        foreach (var field in did.SubFields)
                        {
                            if (field.IsEnabledForDatalogger)
                            {
                                discoverableDids.Add(did);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Identifiers with a null SubFields are never read, in either mode.
                        if (did.SubFields != null)
                            discoverableDids.Add(did);
                    }
                }
            }

            // Set before the reads so that a run without cancellation reports true, even when no
            // identifiers qualified.
            this.IsDiscovered = true;
            foreach (var did in discoverableDids)
            {
                if (this.Cancel)
                {
                    // Reads already done are not undone; the flag only reports that discovery
                    // stopped early.
                    this.IsDiscovered = false;
                    break;
                }

                await did.ReadAsync();
            }

            return this.IsDiscovered;
        }

        /// <summary>
        /// Only GGDS modules are supported: GDS and any other Specification throw
        /// NotImplementedException before anything is sent.
        /// </summary>
        public async Task<IEnumerable<DiagnosticTroubleCode>> RequestOnDemandTroubleCodesAsync()
        {
            if (this.Specification == Specification.GDS)
                throw new NotImplementedException();

            VehicleMessage message;
            if (this.Specification == Specification.GGDS)
                message = VehicleMessage.GgdsOndemandDtcRequest;
            else
                throw new NotImplementedException();

            // The result of the session switch is not checked, so the start request goes out even
            // if the module stayed in another session.
            if (this.Specification == Specification.GGDS && this.Session != Session.ExtendedDiagnosticSession)
                await this.EnterDiagnosticSessionControlAsync();

            message.Address = this.Address;
            message.Bus = this.LogicalNetwork.Pins.Contains(6) ? 1 : 2;
            var messageResponses = await this.Network.CommunicationInterface.RequestAsync(message, 500, true);

            // The start request is judged by its last reply; no reply throws NoResponseException.
            // On success, the status request picks a success, then any non-busy reply, then the
            // last reply. An empty status reply leaves OnDemandTroubleCodes unchanged.
            if (messageResponses.Count() <= 0)
                throw new NoResponseException();
            var lastMessageResponse = messageResponses.Last();
            switch (lastMessageResponse.NegativeResponseCode)
            {
                case Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode.Success:
                    message = VehicleMessage.GgdsOndemandDtcRequestStatus;
                    message.Address = this.Address;
                    message.Bus = this.LogicalNetwork.Pins.Contains(6) ? 1 : 2;
                    var requestMessageResponses = await this.Network.CommunicationInterface.RequestAsync(message, 500, true);
                    if (requestMessageResponses.Count() > 0)
                    {
                        if (requestMessageResponses.Any(x => x.NegativeResponseCode == Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode.Success))
                        {
                            lastMessageResponse = requestMessageResponses.FirstOrDefault(x => x.NegativeResponseCode == Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode.Success);
                        }
                        else if (requestMessageResponses.Any(x => x.NegativeResponseCode != Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode.BusyRepeatRequest))
                        {
                            lastMessageResponse = requestMessageResponses.FirstOrDefault(x => x.NegativeResponseCode != Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode.BusyRepeatRequest);
                        }
                        else
                        {
                            lastMessageResponse = requestMessageResponses.Last();
                        }

                        switch (lastMessageResponse.NegativeResponseCode)
                        {
                            case Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode.Success:
                                this.OnDemandTroubleCodes = ParseOnDemandTroubleCodes(lastMessageResponse);
                                break;
                            // The exception reports the code of the last status reply, which can
                            // differ from the chosen one, for example when a non-busy negative
                            // reply came first and a busy reply came last.
                            default: throw new NegativeResponseException(requestMessageResponses.Last().NegativeResponseCode);
                        }
                    }
                    break;
                default: throw new NegativeResponseException(lastMessageResponse.NegativeResponseCode);
            }

            return this.OnDemandTroubleCodes;
        }

        public bool EnterDiagnosticSessionControl() => Task.Run<bool>(async () => await this.EnterDiagnosticSessionControlAsync()).Result;

        public VehicleMessage ReadDataIdentifier(IDataIdentifier dataIdentifier) => Task.Run<VehicleMessage>(async () => await this.ReadDataIdentifierAsync(dataIdentifier)).Result;
        /// <summary>
        /// Virtual, so derived modules can change how a single identifier is read.
        /// ReadDataIdentifier and ReadDataIdentifiersAsync both go through this method.
        /// </summary>
        public virtual async Task<VehicleMessage> ReadDataIdentifierAsync(IDataIdentifier dataIdentifier)
        {
            var message = VehicleMessage.Build(this, (int)Service.Read, dataIdentifier.Id, null);
            var messageResponses = await this.Network.CommunicationInterface.RequestAsync(message, 500, true);

            // Accepts only replies from Address plus 8 with the request's Mode; for example,
            // module 0x726 matches a reply from 0x72E. Returns null when none match, which also
            // leaves negative replies with another Mode out.
            return messageResponses.FirstOrDefault(x => x.Address - 0x8 == this.Address && x.Mode == message.Mode);
        }

        /// <summary>
        /// Sends the write and, if the matching reply is not a success, sends it once more and
        /// returns the second result as is.
        /// </summary>
        public async Task<VehicleMessage> WriteToDataIdentifierAsync(IDataIdentifier dataIdentifier, byte[] value)
        {
            try
            {
                var message = VehicleMessage.Build(this, (int)Service.Write, dataIdentifier.Id, value);
                var messageResponses = await this.Network.CommunicationInterface.RequestAsync(message, 500, true);
                var response = messageResponses.FirstOrDefault(x => x.Address - 0x8 == this.Address && x.Mode == message.Mode);
                // When no reply matches, response is null and this access throws, so the call ends
                // in the catch below.
                if (response.NegativeResponseCode != Lanromex.Jalrenor.Comms.Domain.Enumerations.NegativeResponseCode.Success)
                {
                    messageResponses = await this.Network.CommunicationInterface.RequestAsync(message, 500, true);
                    response = messageResponses.FirstOrDefault(x => x.Address - 0x8 == this.Address && x.Mode == message.Mode);
                }
                return response;
            }
            catch
            {
                // Every failure, including no matching reply or a transport exception, becomes a
                // new message carrying FailurePreventsExecutionOfRequestAction instead of an
                // exception.
                return new VehicleMessage() { NegativeResponseCode = Domain.Enumerations.NegativeResponseCode.FailurePreventsExecutionOfRequestAction };
            }
        }

        /// <summary>
        /// Sends a fixed four-byte request to this module and returns the matching reply, or null,
        /// using the same Address-plus-8 and Mode test as the reads.
        /// </summary>
        public async Task<VehicleMessage> RestoreToDefault()
        {

            var message = VehicleMessage.Build(this, new byte[] { 47, 3, 8, 0 });

            var messageResponses = await this.Network.CommunicationInterface.RequestAsync(message, 500, true);

            return messageResponses.FirstOrDefault(x => x.Address - 0x8 == this.Address && x.Mode == message.Mode);
        }

        /// <summary>
        /// Reads one identifier at a time in input order; a module that does not answer adds a null
        /// entry, so the result lines up with the input.
        /// </summary>
        public async Task<IEnumerable<VehicleMessage>> ReadDataIdentifiersAsync(IEnumerable<IDataIdentifier> dataIdentifiers)
        {
            var result = new List<VehicleMessage>();
            foreach (var did in dataIdentifiers)
            {
                result.Add(await this.ReadDataIdentifierAsync(did));
            }

            return result;
        }

        /// <summary>
        /// Puts the two bytes 0x31 and 1 ahead of the caller's bytes; for example, payload {0x02,
        /// 0x03} becomes {0x31, 0x01, 0x02, 0x03}. A null payload throws before anything is sent.
        /// </summary>
        public async Task<VehicleMessage> PerformRoutine(byte[] payload)
        {
            var request = new byte[payload.Length + 2];
            request[0] = 0x31;
            request[1] = 1;
            Array.Copy(payload, 0, request, 2, payload.Length);
            var message = VehicleMessage.Build(this, request);
            var messageResponses = await this.Network.CommunicationInterface.RequestAsync(message, 500, true);

            return messageResponses.FirstOrDefault(x => x.Address - 0x8 == this.Address && x.Mode == message.Mode);
        }

        /// <summary>
        /// Lets callers pass either a numeric Id or a SimpleName.
        /// </summary>
        public IDataIdentifier Did(string name)
        {
            int id;
            // The text is parsed as a decimal number, so "61840" finds Id 61840, while "F190" is
            // not numeric and is looked up as a SimpleName.
            if (int.TryParse(name, out id))
            {
                return Did(id);
            }

            return this.DataIdentifiers.FirstOrDefault(m => m.SimpleName == name);
        }

        public IDataIdentifier Did(int id) => this.DataIdentifiers.FirstOrDefault(d => d.Id == id);

        /// <summary>
        /// Searches identifiers in list order and returns the first subfield with this SimpleName,
        /// or null when none match.
        /// </summary>
        public ISubField SubField(string simpleName)
        {
            foreach (var did in this.DataIdentifiers)
            {
                if (did.SubFields.Any(x => x.SimpleName == simpleName))
                    return did.SubFields.FirstOrDefault(x => x.SimpleName == simpleName);
            }

            return null;
        }

        /// <summary>
        /// Rejects a second identifier with an Id already present by throwing
        /// DataIdentifierExistsException, so Did(int) lookups stay unambiguous.
        /// </summary>
        public void AddDataIdentifier(DataIdentifier did)
        {
            if (this.DataIdentifiers.Any(t => t.Id == did.Id))
            {
                throw new DataIdentifierExistsException($"Data Identifier {did.SimpleName} already exists on module {this.Acronym}");
            }

            if (this.DataIdentifiers == null)
                this.DataIdentifiers = new List<IDataIdentifier>();

            // Sets the back reference so the identifier knows which module it belongs to.
            did.Module = this;
            this.DataIdentifiers.Add(did);
        }

        /// <summary>
        /// Same rule as the reply filters above: a reply belongs to this module when its address is
        /// Address plus 8.
        /// </summary>
        public bool IsMatch(VehicleMessage response)
        {
            return response.Address - 0x8 == this.Address;
        }

        /// <summary>
        /// Replies from other modules are ignored; a matching reply is offered to every identifier,
        /// and each one's TrySetCurrentValue decides whether it applies.
        /// </summary>
        public void SetValue(VehicleMessage response)
        {
            if (this.IsMatch(response))
            {
                this.DataIdentifiers.AsParallel().ForAll(did =>
                {
                    // Locks each identifier so concurrent SetValue calls never update the same
                    // identifier at once, while different identifiers update in parallel.
                    lock (did)
                        did.TrySetCurrentValue(response);
                });
            }
        }

        #region Private Methods

        /// <summary>
        /// Splits the hex payload into 8-character records, one per code, and keeps only codes
        /// whose DisplayId is not null.
        /// </summary>
        private List<DiagnosticTroubleCode> ParseTroubleCodes(VehicleMessage response)
        {
            bool includeFormat = false;

            var troubleCodes = new List<DiagnosticTroubleCode>();
            var output = response.PayloadAsString;

            // Payloads shorter than four hex characters, or null, give an empty list, so an empty
            // reply clears ContinuousMemoryTroubleCodes.
            if (output != null && output.Length >= 4)
            {
                // Left-pads with zeros to whole records; for example, "123456" becomes "00123456".
                while (output.Length % 8 != 0)
                    output = "0" + output;

                for (var i = 0; i < output.Length; i += 8)
                {
                    var troubleCode = output.Substring(i, 8);
                    // The code number is the first four hex characters of the record; for example,
                    // "12345678" gives id 0x1234, which is 4660.
                    var id = (int)((long.Parse(troubleCode, System.Globalization.NumberStyles.HexNumber) & 0xFFFF0000L) >> 16);
                    var category = "00";
                    var status = "00";
                    // GGDS records carry category then status ("56" and "78" in that example); GDS
                    // records hold status in the same position ("56"), and category stays "00".
                    if (this.Specification == Specification.GGDS)
                    {
                        category = troubleCode.Substring(4, 2);
                        status = troubleCode.Substring(6, 2);
                    }
                    else
                    {
                        status = troubleCode.Substring(4, 2);
                    }

                    // When the vehicle information reports RdsService, no lookup is made and
                    // includeFormat stays false for every code.
                    if (!VirtualNetwork.Instance.VehicleInformation.ResponseInfo.RdsService)
                    {
                        var masterModuleList = VirtualNetwork.Instance.MasterModuleListRepository.GetMasterModuleList();
                        var addressAsString = string.Format("0x{0:X4}", Address);
                        var mmlModule = masterModuleList.Modules.FirstOrDefault(x => x.NodeAddress == addressAsString && x.Specification == Specification.ToString());
                        includeFormat = CheckFormat04DTCSupport(mmlModule);
                    }

                    // The last argument passes the specification as the text "GGDS" or "GDS",
                    // using the same GGDS test as above.
                    var dtc = new DiagnosticTroubleCode(id, category, status, includeFormat, Specification == Specification.GGDS ? "GGDS" : "GDS");

                    // Records for which DiagnosticTroubleCode yields no display id are dropped.
                    if (dtc.DisplayId != null)
                        troubleCodes.Add(dtc);
                }
            }

            return troubleCodes;
        }

        /// <summary>
        /// Returns true only when the value "04" is found for the SELF_TEST_LANROMEX_SAE_DTC_FORMAT
        /// parameter of the complex tool with the fixed Id below. The overrides for the vehicle's
        /// ProdSpecId are checked first, and the tool's ParameterSet only when no such override
        /// exists.
        /// </summary>
        private bool CheckFormat04DTCSupport(MmlModule mmlModule)
        {
            MmlOverride parametersOverride = null;
            MmlOverride parametersWildcardOverride = null;
            List<MmlOverride> parameterOverrides = null;

            if (mmlModule != null)
            {
                // Null ComplexTools gives no tool, and the method returns false.
                var complexTool = mmlModule.ComplexTools?.ComplexTools.FirstOrDefault(x => x.Id == "G1906412");

                var network = VirtualNetwork.Instance;
                var prodSpecUid = network.VehicleInformation.ProdSpecId;

                if (complexTool != null && complexTool.ParameterSet != null)
                {
                    if (complexTool.Overrides != null)
                    {
                        // Only overrides for this vehicle's ProdSpecId are considered.
                        parameterOverrides = complexTool.Overrides.Where(x => x.ProdSpecUid == prodSpecUid).ToList();

                        NodeToMdxMapping = network.AppPackagingRepository.appPackagingResult.VehiclePackagingInfo.NodeToMdxMapping;
                        // Normalises each mapping address by parsing it as hex and printing "0x"
                        // plus four uppercase digits; for example, "7e0" becomes 2016, then
                        // "0x07E0", which can then equal NodeAddress.
                        var nodeMapping = NodeToMdxMapping.FirstOrDefault(x => string.Format("0x{0:X4}", Convert.ToInt32(x.address, 16)) == mmlModule.NodeAddress);

                        if (nodeMapping != null)
                        {
                            if (parameterOverrides.Any())
                            {
                                // An override whose Uid equals the node's mapping value takes
                                // priority.
                                parametersOverride = parameterOverrides.FirstOrDefault(x => x.Uid == nodeMapping.mdx);

                                if (parametersOverride != null)
                                {
                                    var parameter = parametersOverride.Parameters.Parameters.FirstOrDefault(x => x.Id == "SELF_TEST_LANROMEX_SAE_DTC_FORMAT");
                                    return parameter != null && parameter.Value == "04";
                                }
                                else
                                {
                                    // When no override has that Uid, the first override with any
                                    // other Uid is used instead.
                                    parametersWildcardOverride = parameterOverrides.FirstOrDefault(x => x.Uid != nodeMapping.mdx);
                                    if (parametersWildcardOverride != null)
                                    {
                                        var parameter = parametersWildcardOverride.Parameters.Parameters.FirstOrDefault(x => x.Id == "SELF_TEST_LANROMEX_SAE_DTC_FORMAT");
                                        return parameter != null && parameter.Value == "04";
                                    }
                                }
                            }
                        }
                    }

                    // The ParameterSet fallback applies only when Overrides is null or nothing
                    // matches the ProdSpecId; overrides that exist but yield no node mapping lead
                    // to false.
                    if (parameterOverrides == null || !parameterOverrides.Any())
                    {
                        var parameter = complexTool.ParameterSet.Parameters.FirstOrDefault(x => x.Id == "SELF_TEST_LANROMEX_SAE_DTC_FORMAT");
                        return parameter != null && parameter.Value == "04";
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Parses on-demand codes from a hex payload whose first four characters are skipped; each
        /// record is 4 characters for GDS or 6 for GGDS, and codes without a DisplayId are dropped.
        /// </summary>
        private List<DiagnosticTroubleCode> ParseOnDemandTroubleCodes(VehicleMessage response)
        {
            var troubleCodes = new List<DiagnosticTroubleCode>();

            var length = 4;
            if (this.Specification == Specification.GGDS)
                length = 6;

            if (response.Payload?.Count() >= 4)
            {
                // Payloads under four bytes give an empty list.
                var output = response.PayloadAsString.Substring(4);

                while (output.Length % length != 0)
                    output = "0" + output;

                for (var i = 0; i < output.Length; i += length)
                {
                    var troubleCode = output.Substring(i, length);
                    // The id always comes from the first four characters of the record; for
                    // example, GGDS record "ABCD12" gives id 0xABCD and category "12".
                    var id = (int)long.Parse(output.Substring(i, 4), System.Globalization.NumberStyles.HexNumber);
                    var category = "00";
                    // Status stays "00" for every on-demand code, since these records carry no
                    // status field.
                    var status = "00";
                    if (this.Specification == Specification.GGDS)
                    {
                        category = troubleCode.Substring(4, 2);
                    }

                    // Unlike the continuous-memory parser, the master module list lookup runs here
                    // whatever RdsService says, once for each record.
                    var masterModuleList = VirtualNetwork.Instance.MasterModuleListRepository.GetMasterModuleList();
                    var addressAsString = string.Format("0x{0:X4}", Address);
                    var mmlModule = masterModuleList.Modules.FirstOrDefault(x => x.NodeAddress == addressAsString && x.Specification == Specification.ToString());
                    var includeFormat = CheckFormat04DTCSupport(mmlModule);

                    // The extra true argument is the one difference from continuous-memory codes
                    // passed to the DiagnosticTroubleCode constructor.
                    var dtc = new DiagnosticTroubleCode(id, category, status, includeFormat, Specification == Specification.GGDS ? "GGDS" : "GDS", true);

                    if (dtc.DisplayId != null)
                        troubleCodes.Add(dtc);
                }
            }

            return troubleCodes;
        }

        #endregion
    }
}
