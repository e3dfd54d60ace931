/*
 * Models a vehicle's diagnostic network: a list of modules built from vehicle data, plus a
 * communication interface used to send requests. Assigning vehicle data rebuilds the modules, and
 * messages the interface hands to Consume are passed to every module. DiscoverNetwork connects,
 * reads the VIN, loads the vehicle data, sets the secondary bus speed, reads an odometer value and
 * pings each module. Reading the VIN also stores the PCM part number, which later filters modules
 * when RDS data is built, so the VIN read must come before the vehicle data is assigned. The full
 * constructor records itself in a static instance and adds a handler to a static log event shared
 * by all instances.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Comms.Domain.Abstractions;
using Lanromex.Jalrenor.Comms.Domain.Contracts;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Events;
using Lanromex.Jalrenor.Comms.Domain.Exceptions;
using Lanromex.Jalrenor.Comms.Domain.Extensions;
using Lanromex.Jalrenor.Comms.Exceptions;
using Lanromex.Jalrenor.Comms.Extensions;
using Lanromex.Jalrenor.Comms.Models;
using Lanromex.Jalrenor.Comms.Properties;
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Newtonsoft.Json;
using Module = Lanromex.Jalrenor.Comms.Domain.Models.Module;
using VehicleNetwork = Lanromex.Jalrenor.Data.Zentanix.Models.VehicleNetwork;

namespace Lanromex.Jalrenor.Comms.Domain.Models
{
    public class VirtualNetwork : IDisposable, IConsumeVehicleData
    {
        /// <summary>
        /// The event raised when a log message is passed to the network.
        /// </summary>
        public static event LogCanMessagesEvent LogCanMessages;

        /// <summary>
        /// The static defintion of the VirtualNetworks class.
        /// </summary>
        private static VirtualNetwork _instance;

        /// <summary>
        /// Raises the static log event; the null-conditional call makes this a no-op when nothing
        /// is subscribed.
        /// </summary>
        public static void CallLoggingInNetworkClass(string logMessage)
        {
            LogCanMessages?.Invoke(logMessage);
        }

        /// <summary>
        /// Holds whichever instance last ran the full constructor, and is null until one has. The
        /// parameterless constructor does not set it.
        /// </summary>
        public static VirtualNetwork Instance
        {
            get => _instance;
            private set => _instance = value;
        }

        /// <summary>
        /// Returns the same static value as Instance.
        /// </summary>
        public static VirtualNetwork getInstance() 
        {
            return _instance;
        }

        /// <summary>
        /// The collection of modules
        /// </summary>
        public List<Module> Modules;
        /// <summary>
        /// Backing store for VehicleInformation. Writing it through the property triggers a module
        /// rebuild; writing it here does not.
        /// </summary>
        private VehicleNetwork _vehicleNetworkModel;
        private VehicleCommunicationInterfaceBase _communicationInterface;

        /// <summary>
        /// The setter points the interface's Consumer back at this network before storing it, so
        /// the interface's consumer is this object. A null value is stored without touching the
        /// previous interface.
        /// </summary>
        public VehicleCommunicationInterfaceBase CommunicationInterface
        {
            get => _communicationInterface;
            set
            {
                if (value != null)
                {
                    value.Consumer = this;
                }

                _communicationInterface = value;
            }
        }

        public VehicleCommunicationInterfaceBase getCommunicationInterface()
        {
            return this.CommunicationInterface;
        }

        /// <summary>
        /// These repositories are assigned only by the full constructor and stay null after the
        /// parameterless one.
        /// </summary>
        public ISecurityTypeRepository SecurityTypeRepository { get; private set; }
        public IVehicleNetworkRepository VehicleModelRepository { get; private set; }
        public IDiagnosticTroubleCodeRepository TroubleCodeRepository { get; private set; }
        public IAcronymRepository AcronymRepository { get; private set; }
        public IMasterDidList2Repository MasterDidList2Repository { get; private set; }
        public IMasterModuleListRepository MasterModuleListRepository { get; private set; }
        public IKeyTokenRepository KeyTokenRepository { get; private set; }
        public IArticleRepository ArticleRepository { get; private set; }
        public ISecurityRepository SecurityRepository { get; private set; }
        public IAppPackagingRepository AppPackagingRepository { get; private set; }
        /// <summary>
        /// Public to set but private to read. PerformReadVin sets it after each successful VIN
        /// read, and buildVirtualNetwork passes it to CheckModulePartNumber.
        /// </summary>
        public string PcmPartNumber { private get; set;}

        /// <summary>
        /// The collection of diagnostic trouble codes for the OBD, mode 3/A module.
        /// </summary>
        public List<DiagnosticTroubleCode> ObdTroubleCodes { get; set; }

        /// <summary>
        /// The event raised when NotifyEvent occurs. NotifyEvents are events that will change property values or have 
        /// a message to announce to the client of this dll.
        /// </summary>
        public event NotificationEventHandler NotifyEventChanged;
        /// <summary>
        /// Becomes true only at the end of a full DiscoverNetwork run and is never set back to
        /// false here. While true, a repeat call for the same VIN skips pinging unless
        /// forceDiscover is set.
        /// </summary>
        public bool IsDiscovered { get; private set; }

        /// <summary>
        /// Coupled to the JSON data that defines what modules are available on the vehicle.
        /// </summary>
        public VehicleNetwork VehicleInformation
        {
            get =>_vehicleNetworkModel;
            // A non-null value replaces Modules with a freshly built list. Null only clears the
            // reference and leaves the current Modules in place.
            set
            {
                _vehicleNetworkModel = value;
                if (value != null)
                {
                    buildVirtualNetwork();
                }
            }
        }

        /// <summary>
        /// Leaves Modules, ObdTroubleCodes, the repositories and the interface unset and does not
        /// register as Instance. Members that use them need these assigned first.
        /// </summary>
        public VirtualNetwork()
        {

        }

        public VehicleNetwork getVehicleInformation()
        {
            return this._vehicleNetworkModel;
        }
    
        /// <summary>
        /// Filled by DiscoverNetwork from the first odometer DID that reads as supported; otherwise
        /// it keeps its previous value, 0 at start.
        /// </summary>
        public double OdometerValue { get; private set; }
        public string OdometerUnits { get; private set; }
        /// <summary>
        /// Only vehicleModelRepository is checked for null; every other dependency is stored as
        /// given.
        /// </summary>
        public VirtualNetwork(VehicleCommunicationInterfaceBase vci, IVehicleNetworkRepository vehicleModelRepository,
            IDiagnosticTroubleCodeRepository troubleCodeRepository,
            IAcronymRepository acronymRepository, IMasterDidList2Repository masterDidList2Repository,
            IMasterModuleListRepository masterModuleListRepository, IArticleRepository articleRepository, 
            ISecurityRepository securityRepository, ISecurityTypeRepository securityTypeRepository, 
            IAppPackagingRepository appPackagingRepository, IKeyTokenRepository keyTokenRepository, 
            LogCanMessagesEvent logEvent, VehicleNetwork vehicleInformation = null)
        {
            if (vehicleModelRepository == null)
            {
                throw new ArgumentNullException(nameof(vehicleModelRepository));
            }

            // Every call replaces the static instance, so the most recently constructed network
            // wins.
            _instance = this;
            VehicleModelRepository = vehicleModelRepository;
            TroubleCodeRepository = troubleCodeRepository;
            AcronymRepository = acronymRepository;
            MasterDidList2Repository = masterDidList2Repository;
            MasterModuleListRepository = masterModuleListRepository;
            ArticleRepository = articleRepository;
            SecurityRepository = securityRepository;
            SecurityTypeRepository = securityTypeRepository;
            AppPackagingRepository = appPackagingRepository;
            KeyTokenRepository = keyTokenRepository;
            CommunicationInterface = vci;
            Modules = new List<Module>();
            ObdTroubleCodes = new List<DiagnosticTroubleCode>();

            // The modules are built from a vehicle passed in, after the lists above exist.
            if (vehicleInformation != null)
            {
                VehicleInformation = vehicleInformation;
            }

            // Adds the handler to the static event. A null logEvent adds nothing.
            VirtualNetwork.LogCanMessages += logEvent;
        }

        /// <summary>
        /// Request the vehicle information for the supplied VIN and performs an asynchronous call.
        /// </summary>
        /// <param name="vin">The 17 digit vehicle identification number for the vehicle to select.</param>
        /// <returns></returns>
        public async Task SelectVin(string vin, string securedToken)
        {
            // do not request this VIN again as we already have this information
            if (VehicleInformation != null && VehicleInformation.Vin == vin)
            {
                return;
            }

            // Clears the lists first, so if the fetch below fails or returns null, no modules from
            // the previous vehicle remain.
            Modules.Clear();
            ObdTroubleCodes.Clear();
            // The assignment builds the modules right away, before the success checks below. No
            // VIN is read on this path, so any RDS part-number filter uses the value left by an
            // earlier VIN read, or none.
            VehicleInformation = await VehicleModelRepository.GetVehicleNetwork(vin, securedToken);
            // The awaited result is not used here; an exception from this call stops the method
            // after the vehicle data has been assigned.
            await ArticleRepository.GetArticles(vin, securedToken);

            if (VehicleInformation == null)
            {
                // VehicleInformation is already null at this point, so the earlier vehicle is
                // gone.
                throw new VehicleNotFoundException();
            }

            if (!VehicleInformation.ResponseInfo.Success)
            {
                throw new VehicleNotFoundException(VehicleInformation.ResponseInfo.Message);
            }
        }

        /// <summary>
        /// Works like SelectVin but takes vehicle data the caller has already loaded, so only the
        /// articles are fetched. A null vehicle returns without any change.
        /// </summary>
        public async Task SelectVehicle(VehicleNetwork vehicle, string securedToken)
        {
            if (vehicle == null)
            {
                return;
            }

            if (VehicleInformation != null && VehicleInformation.Vin == vehicle.Vin)
            {
                // do not request this VIN again as we already have this information
                return;
            }

            Modules.Clear();
            ObdTroubleCodes.Clear();
            await ArticleRepository.GetArticles(vehicle.Vin, securedToken);

            // Assigning runs buildVirtualNetwork before the response is checked for success.
            VehicleInformation = vehicle;

            if (VehicleInformation == null)
            {
                throw new VehicleNotFoundException();
            }

            // Throws after the modules for the rejected vehicle have already been built.
            if (!VehicleInformation.ResponseInfo.Success)
            {
                throw new VehicleNotFoundException(VehicleInformation.ResponseInfo.Message);
            }
        }

        /// <summary>
        /// Returns false only when the vehicle uses the RDS service, a part number is known, the
        /// mappings hold this vehicle's numeric Id, and that entry lists this acronym with no
        /// pattern matching. Every other case returns true.
        /// </summary>
        private bool CheckModulePartNumber(ModulePartNumberMap partNumberMappings, string moduleAcronym, string partNumber)
        {
            if ( VehicleInformation.ResponseInfo.RdsService )
            {
                if ( partNumber == null)
                    return true;

                // VehicleInformation.Id must parse as an int; otherwise FormatException is thrown.
                int vehicleId = int.Parse(VehicleInformation.Id);
                foreach (MappedVehicle m in partNumberMappings.Vehicles)
                {
                    if(m.Id == vehicleId)
                    {
                        foreach ( MappedModule mm in m.Modules)
                        {
                            if (mm.Id == moduleAcronym)
                            {
                                // Each pattern is escaped and "*" becomes a lazy ".*?" wildcard.
                                // Matching is unanchored, so "AB*12" matches part number
                                // "XAB9912Y".
                                if(!mm.PartNumbers.Any(x => Regex.Matches(partNumber,Regex.Escape(x).Replace("\\*",".*?")).Count > 0))
                                    return false;
                            }
                        }
                        // Only the first mapped entry with this vehicle Id is checked.
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Request a discovery (ping) process to be performed for all modules in the network.
        /// </summary>
        /// <param name="vin">
        /// The vehicle identification number to be discovered.  If the supplied VIN does not match
        /// the VIN on the car, an exception will be thrown.
        /// </param>
        /// <param name="forceDiscover">
        /// When true, discovery is performed again even if the current VIN was already discovered.
        /// </param>
        public async Task<bool> DiscoverNetwork(string securedToken, string vin = null, bool forceDiscover = false,
            bool getDtcs = false)
        {
            OnNotify(NotificationType.DiscoveringNetwork, "Discovering vehicle network");
            // Connects on demand; any status other than Connected is reported and thrown as
            // DeviceNotConnectedException.
            if (CommunicationInterface.State != ConnectionStatus.Connected)
            {
                var status = await CommunicationInterface.Connect();
                if (ConnectionStatus.Connected != status)
                {
                    OnNotify(NotificationType.ConnectionLost, "No connection to device");
                    throw new DeviceNotConnectedException("No connection");
                }
            }

            OnNotify(NotificationType.ReadingData, "Reading Vehicle Identifier");
            // ReadVin returns null instead of throwing. It also sets PcmPartNumber, which must
            // happen before the vehicle data below is assigned so RDS module filtering can use it.
            var carVin = await ReadVin();

            // A supplied VIN must be exactly 17 characters; null or empty means "use the vehicle's
            // VIN".
            if (!string.IsNullOrEmpty(vin) && vin.Length != 17)
            {
                OnNotify(NotificationType.UnableToReadVin, "Unable to read VIN or Invalid VIN");
                throw new InvalidVinException($"VIN {vin} is invalid.");
            }

            if (string.IsNullOrEmpty(vin))
            {
                // With no VIN supplied, the vehicle's VIN is used. If that could not be read
                // either, UnableToReadVinException is thrown.
                vin = carVin ?? throw new UnableToReadVinException("No VIN was supplied and the vehicle's VIN could not be read.");
            }

            // A supplied VIN must equal the one read, and an unreadable vehicle VIN also counts as
            // a mismatch. The vehicle data is cleared before the throw, but the modules already
            // built stay in Modules.
            if (vin != null && vin != carVin)
            {
                OnNotify(NotificationType.UnableToReadVin, "VIN does not match vehicle");
                VehicleInformation = null;
                throw new VinMismatchException($"The supplied VIN {vin} does not match the read VIN {carVin}");
            }

            if (VehicleInformation?.Vin != vin)
            {
                OnNotify(NotificationType.RetrievingVehicleInformation, "Requesting Vehicle Information");
                // Assigning the fetched data rebuilds Modules before the success check.
                VehicleInformation = await VehicleModelRepository.GetVehicleNetwork(vin, securedToken);
                if (!VehicleInformation.ResponseInfo.Success)
                {
                    throw new VehicleNotFoundException(VehicleInformation.ResponseInfo.Message);
                }
            }
            else if (IsDiscovered && !forceDiscover)
            {
                // Fast path for a VIN that is already discovered: only the secondary bus speed is
                // applied again, and the method returns without reading the odometer or pinging.
                if (VehicleInformation.LogicalNetworks.Any(n => n.Pins.Contains(3)))
                {
                    await CommunicationInterface.SetSecondaryBusSpeed(VehicleInformation.LogicalNetworks
                                                                                  .FirstOrDefault(n => n.Pins.Contains(3))
                                                                                  .DataRate);
                }
                else
                {
                    await CommunicationInterface.SetSecondaryBusSpeed(500_000);
                }
                return true;
            }

            // The secondary bus uses the DataRate of the first logical network whose Pins include
            // 3. If there is none, 500_000 is passed.
            if (VehicleInformation.LogicalNetworks.Any(n => n.Pins.Contains(3)))
            {
                await CommunicationInterface.SetSecondaryBusSpeed(VehicleInformation.LogicalNetworks
                                                                              .FirstOrDefault(n => n.Pins.Contains(3))
                                                                              .DataRate);
            }
            else
            {
                await CommunicationInterface.SetSecondaryBusSpeed(500_000);
            }

            // Looks up by bus address, not acronym; when no module has that address the odometer
            // step is skipped.
            var ipc = Module(1824);

            if (ipc != null)
            {
                // Candidates are tried in this order, and the first DID that reads as supported
                // supplies the value and units of its first subfield.
                int[] odometerDids = {0x406B, 0x61BB, 0x6180, 0x6182};

                foreach (var odometerDidId in odometerDids)
                {
                    var odoDid = ipc.Did(odometerDidId);

                    if (odoDid != null)
                    {
                        await odoDid.ReadAsync();

                        if (odoDid.IsSupported)
                        {
                            OdometerValue = odoDid.SubFields[0].CurrentDoubleValue;
                            OdometerUnits = odoDid.SubFields[0].Units;
                            break;
                        }
                    }
                }
            }

            OnNotify(NotificationType.BeginPingingModules, "Pinging modules");
            // Modules are pinged one after another in list order, each with a progress
            // notification carrying its acronym.
            foreach (var module in Modules)
            {
                OnNotify(NotificationType.PingingModules, string.Format(module.Acronym));
                await module.PingAsync();
                // The non-short-circuit & evaluates both operands but gives the same result as &&.
                // Trouble codes are requested only from responding modules, and only when getDtcs
                // is set.
                if (module.IsResponding&getDtcs)
                {
                    try
                    {
                        // No-response and negative-response errors are swallowed so one module
                        // cannot stop discovery; any other exception escapes and leaves
                        // IsDiscovered unchanged.
                        await module.RequestContinuousMemoryTroubleCodesAsync();
                    }
                    catch (NoResponseException) { }                    
                    catch (NegativeResponseException) { }
                }
            }

            OnNotify(NotificationType.NetworkTestComplete, "Done");
            // Set only after every module has been pinged.
            IsDiscovered = true;
            return true;
        }

        /// <summary>
        /// Request the VIN from the car
        /// </summary>
        /// <returns>The vehicle identification string if successful, otherwise null</returns>
        public async Task<string> ReadVin()
        {
            // Every exception in this block, including the DeviceNotConnectedException thrown
            // below, is caught, and the method returns null.
            try
            {
                OnNotify(NotificationType.DiscoveringNetwork, "Verifying Connection");

                if (CommunicationInterface.State != ConnectionStatus.Connected)
                {
                    var status = await CommunicationInterface.Connect();
                    if (ConnectionStatus.Connected != status)
                    {
                        OnNotify(NotificationType.ConnectionLost, "No connection to device");
                        throw new DeviceNotConnectedException("No connection");
                    }
                }

                OnNotify(NotificationType.ReadingData, "Reading VIN");

                // Tries PrimaryFunctionalVinRequest, then PrimaryPCMVinRequest, VinRequest and
                // BCMVinRequest, and returns the first result that is not the "Failure" sentinel.
                var vin = await PerformReadVin(VehicleMessage.PrimaryFunctionalVinRequest);
                if (vin == "Failure")
                {
                    vin = await PerformReadVin(VehicleMessage.PrimaryPCMVinRequest);
                    if (vin == "Failure")
                    {
                        vin = await PerformReadVin(VehicleMessage.VinRequest);
                        if (vin == "Failure")
                        {
                            vin = await PerformReadVin(VehicleMessage.BCMVinRequest);
                            if (vin != "Failure")
                            {
                                return vin;
                            }
                        }
                        else
                        {
                            return vin;
                        }
                    }
                    else
                    {
                        return vin;
                    }
                }
                else
                {
                    return vin;
                }

                // Reached only when all four requests fail.
                OnNotify(NotificationType.UnableToReadVin, "Unable to read VIN");
            }
            catch
            {

            }

            return null;
        }

        public async Task<string> PerformReadVin(VehicleMessage msg)
        {
            // Sends one request, passing 500 and handleBusy to the interface, and collects every
            // response.
            var vinResponseMessages = await CommunicationInterface.RequestAsync(msg, 500, handleBusy: true);

            // A success is any response whose Mode equals the request's and whose code is Success;
            // the first such response is used.
            if (vinResponseMessages.Count() > 0 && vinResponseMessages.Any(x => x.Mode == msg.Mode && x.NegativeResponseCode == NegativeResponseCode.Success))
            {
                var vinResponse = vinResponseMessages
                    .FirstOrDefault(x => x.Mode == msg.Mode && x.NegativeResponseCode == NegativeResponseCode.Success);

                OnNotify(NotificationType.Done, "Done");
                // Each successful VIN read also sends a PCM part-number request and stores the
                // result, which may be null, before the VIN is returned.
                PcmPartNumber = await ReadPCMPartNumber();
                // The VIN is the payload decoded by ToAsciiString, with control characters
                // removed.
                return vinResponse.Payload.ToAsciiString();
            }
            // Returns the literal "Failure" instead of null; ReadVin checks for this exact string.
            return "Failure";
        }

        public async Task<string> ReadPCMPartNumber()
        {
            // Same connect-then-request pattern as ReadVin. Failures and exceptions both end in a
            // null result.
            try
            {
                OnNotify(NotificationType.DiscoveringNetwork, "Verifying Connection");

                if (CommunicationInterface.State != ConnectionStatus.Connected)
                {
                    var status = await CommunicationInterface.Connect();
                    if (ConnectionStatus.Connected != status)
                    {
                        OnNotify(NotificationType.ConnectionLost, "No connection to device");
                        throw new DeviceNotConnectedException("No connection");
                    }
                }

                OnNotify(NotificationType.ReadingData, "Reading PCM part number");
                IEnumerable<VehicleMessage> ppnResponseMessages =
                    await CommunicationInterface.RequestAsync(VehicleMessage
                        .PcmPartnumberRequest, 500, handleBusy: true);

                if (ppnResponseMessages.Count() > 0)
                {
                    // As in PerformReadVin, the first response with the request's Mode and a
                    // Success code is taken.
                    if (ppnResponseMessages.Any(x =>
                        x.Mode == VehicleMessage.PcmPartnumberRequest.Mode &&
                        x.NegativeResponseCode == NegativeResponseCode.Success))
                    {
                        var ppnResponse = ppnResponseMessages
                            .FirstOrDefault(x => x.Mode == VehicleMessage.PcmPartnumberRequest.Mode &&
                                                 x.NegativeResponseCode == NegativeResponseCode.Success);

                        OnNotify(NotificationType.Done, "Done");
                        return ppnResponse.Payload.ToAsciiString();
                    }
                }

                // Reached when no response matched. The notification type is the same one used for
                // VIN failures.
                OnNotify(NotificationType.UnableToReadVin, "Unable to read PCM part number");
            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Start the functional tester present periodic messages on each bus supported by the interface.
        /// </summary>
        /// <exception cref="NotSupportedException">The communication interface does not support this operation.</exception>
        public void StartFunctionalTesterPresent()
        {
            // One message object is configured for bus 1, started, then switched to bus 2 and
            // started again, so each bus gets its own periodic message.
            var testerPresentMessage = VehicleMessage.TesterPresent;
            testerPresentMessage.Bus = 1;
            testerPresentMessage.Frequency = 1;
            CommunicationInterface.StartPeriodicMessage(testerPresentMessage);

            testerPresentMessage.Bus = 2;
            CommunicationInterface.StartPeriodicMessage(testerPresentMessage);
        }

        /// <summary>
        /// Stop the functional tester present periodic messages on each bus supported by the interface.
        /// </summary>
        /// <exception cref="NotSupportedException">The communication interface does not support this operation.</exception>
        public void StopFunctionalTesterPresent()
        {
            // Uses the same Bus and Frequency values as StartFunctionalTesterPresent, for bus 1
            // and then bus 2.
            var testerPresentMessage = VehicleMessage.TesterPresent;
            testerPresentMessage.Bus = 1;
            testerPresentMessage.Frequency = 1;
            CommunicationInterface.StopPeriodicMessage(testerPresentMessage);

            testerPresentMessage.Bus = 2;
            CommunicationInterface.StopPeriodicMessage(testerPresentMessage);
        }

        /// <summary>
        /// Get a module from the virtual network using the acronym for the module.
        /// </summary>
        /// <param name="acronym">The acronym for the module.</param>
        /// <returns>The module as a <see cref="Module"/> if found.</returns>
        public Module Module(string acronym)
        {
            // A string that parses as an int is treated as a bus address, so "1824" looks up
            // address 1824 rather than an acronym spelled that way.
            if (int.TryParse(acronym, out int address))
            {
                return Module(address);
            }

            // Exact, case-sensitive match on the first module with this acronym; null if none
            // matches.
            return Modules.FirstOrDefault(m => m.Acronym == acronym);
        }

        /// <summary>
        /// Signature for the static log event; receives the log text only.
        /// </summary>
        public delegate void LogCanMessagesEvent(string log);

        /// <summary>
        /// Signature for NotifyEventChanged; the sender is the raising network.
        /// </summary>
        public delegate void NotificationEventHandler(object sender, NotifierEventArgs e);

        /// <summary>
        /// Get a module from the virtual network using the bus address for the module.
        /// </summary>
        /// <param name="address">The bus address for the module.</param>
        /// <returns>The module as a <see cref="Module"/> if found.</returns>
        public Module Module(int address)
        {
            // Returns the first module with this address, or null.
            return Modules.FirstOrDefault(m => m.Address == address);
        }

        private void buildVirtualNetwork()
        {
            // Replaces the list instead of clearing it, so code holding the old list keeps the old
            // modules.
            Modules = new List<Module>();

            // RDS vehicles are built from embedded JSON resources, deserialized again on every
            // rebuild. Other vehicles are built from the master DID list.
            if ( VehicleInformation.ResponseInfo.RdsService )
            {
                var missingModules = new List<string>();
                var modAcronyms = JsonConvert.DeserializeObject<List<RdsModuleAcronym>>(Resources.rdsModuleAcronyms);
                var partNumberMappings = JsonConvert.DeserializeObject<ModulePartNumberMap>(Resources.rdsPartNumberMappings);
                var rdsDidList = JsonConvert.DeserializeObject<RdsDidList>(Resources.rds_did_list);
                // Signals and acronym entries are kept only when their Vehicles list contains this
                // vehicle's numeric Id.
                var vehicleId = int.Parse(VehicleInformation.Id);
                var signals = new List<RdsSignal>();
                foreach ( var s in rdsDidList.Signals)
                {
                    if ( s.Vehicles.Contains(vehicleId) )
                    {
                        signals.Add(s);
                    }
                }

                var vehicleAcronyms = new List<RdsModuleAcronym>();
                foreach (var m in modAcronyms)
                {
                    if (m.Vehicles.Contains(vehicleId))
                    {
                        vehicleAcronyms.Add(m);
                    }
                }

                foreach (var mod in VehicleInformation.Modules)
                {
                    // A PCM module is always kept. Other modules are kept when
                    // CheckModulePartNumber allows them, and rejected acronyms are recorded in
                    // missingModules.
                    if (mod.Acronym == "PCM" || missingModules.Contains(mod.Acronym) || CheckModulePartNumber(partNumberMappings, mod.Acronym, PcmPartNumber))
                    {
                        var module = mod.ToModuleRdsService(vehicleAcronyms, rdsDidList.Converters,signals);
                        AddModule(module);
                    }
                    else
                    {
                        missingModules.Add(mod.Acronym);
                    }
                }
            }
            else
            {
                foreach (var mod in VehicleInformation.Modules)
                {
                    // GetMasterDidList2 is called once for each module.
                    AddModule(mod.ToModuleMml(MasterDidList2Repository.GetMasterDidList2()));
                }
            }
        }

        public void AddModule(Module module)
        {
            // Duplicates are detected by Name only, so two modules with different names but the
            // same address or acronym are both added.
            if (Modules.Any(t => t.Name == module.Name))
            {
                // Already have this module, do not add it
                return;
            }

            // Sets the back-reference before adding, so every module in the list points at this
            // network.
            module.Network = this;
            Modules.Add(module);
        }

        /// <summary>
        /// Read the diagnostic trouble codes from the OBD, mode 3/A (pull the check engine light) module.
        /// </summary>
        public async Task ReadObdDtcs()
        {
            OnNotify(NotificationType.DiscoveringNetwork, "Verifying Connection");

            if (CommunicationInterface.State != ConnectionStatus.Connected)
            {
                var status = await CommunicationInterface.Connect();
                if (ConnectionStatus.Connected != status)
                {
                    OnNotify(NotificationType.ConnectionLost, "No connection to device");
                    throw new DeviceNotConnectedException("No connection");
                }
            }

            // Sends a notification with no text, only the type.
            OnNotify(new NotifierEventArgs {Type = NotificationType.RetrievingVehicleInformation});
            var obdResponse =
                (await CommunicationInterface.RequestAsync(VehicleMessage.OBDMode3, 500, handleBusy: true)).ToList();
            // Cleared only after the request returns; if RequestAsync throws, the previous codes
            // stay.
            ObdTroubleCodes.Clear();

            if (obdResponse.Count() > 0)
            {
                foreach (var response in obdResponse)
                {
                    if (response.Payload != null && response.Payload.Count() > 0)
                    {
                        // Each code takes two payload bytes; an odd trailing byte is ignored.
                        var dtcCount = response.Payload.Count() / 2;

                        if (dtcCount > 0)
                        {
                            // Four characters of PayloadAsString are parsed as hex for each code;
                            // for example, "01330420" gives 0x0133 and 0x0420.
                            var dtcs = response.PayloadAsString;
                            for (var i = 0; i < dtcCount; i++)
                            {
                                var dtc = new DiagnosticTroubleCode(
                                    int.Parse(dtcs.Substring(i * 4, 4).ToUpper(), System.Globalization.NumberStyles.HexNumber),
                                    "00", "00", false, "GGDS", false);
                                // Codes whose DisplayId is null are dropped.
                                if (dtc.DisplayId != null)
                                    ObdTroubleCodes.Add(dtc);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clear the diagnostic trouble codes from the OBD, mode 3/A (pull the check engine light) module.
        /// </summary>
        public async Task ClearObdDtcs()
        {
            OnNotify(NotificationType.DiscoveringNetwork, "Verifying Connection");

            if (CommunicationInterface.State != ConnectionStatus.Connected)
            {
                var status = await CommunicationInterface.Connect();
                if (ConnectionStatus.Connected != status)
                {
                    OnNotify(NotificationType.ConnectionLost, "No connection to device");
                    throw new DeviceNotConnectedException("No connection");
                }
            }

            // The response is not inspected; the local list is cleared whenever the request
            // returns without throwing.
            await CommunicationInterface.RequestAsync(VehicleMessage.OBDMode4, 500, handleBusy: true);
            ObdTroubleCodes.Clear();
        }

        public void Consume(BlockingCollection<VehicleMessage> source)
        {
            // Blocks while waiting for messages and ends only when the collection is marked
            // complete and empty.
            foreach (var response in source.GetConsumingEnumerable())
            {
                // All modules receive each message in parallel, and ForAll waits for every module
                // before the next message is taken, so messages arrive at each module in order.
                Modules.AsParallel().ForAll(module => module.SetValue(response));
            }
        }

        public void Consume(VehicleMessage response)
        {
            // Single-message form of the loop above: every module gets the message in parallel,
            // and the call returns once all have been handled.
            Modules.AsParallel().ForAll(module => module.SetValue(response));
        }

        #region Event Listeners

        internal void OnNotify(NotifierEventArgs e)
        {
            // Raised synchronously on the calling thread with this network as sender; skipped when
            // no handler is attached.
            if (NotifyEventChanged != null)
            {
                NotifyEventChanged(this, e);
            }
        }

        internal void OnNotify(NotificationType type, string text = "")
        {
            if (NotifyEventChanged != null)
            {
                // Text defaults to an empty string when the caller gives none.
                NotifyEventChanged(this, new NotifierEventArgs
                {
                    Type = type,
                    Text = text
                });
            }
        }

        #endregion

        public void Dispose()
        {
            // Assigning null skips the module rebuild, so Modules, the communication interface,
            // the static instance and the log subscription are left as they are.
            VehicleInformation = null;
        }
    }
}
