using Lanromex.DiagNow.Maui.Data.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Abstractions;
using Lanromex.Jalrenor.Comms.Domain.Contracts;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.OpenXC.Ble;
using Lanromex.Jalrenor.Data.Zentanix.Repositories;
using Lanromex.Jalrenor.Data.Zentanix.Services.Clients;
using MetroLog;

namespace Lanromex.DiagNow.Maui.Helpers
{
    /// <summary>
    /// The app's one place that makes the vehicle session: the network (007) with the repositories
    /// of the signed-in user and the base data, and the dongle it talks through.
    /// </summary>
    public static class VirtualNetworkLocator
    {
        private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(VirtualNetworkLocator));
        private static VehicleCommunicationInterfaceBase _device;

        /// <summary>
        /// Finds the dongles nearby.
        /// </summary>
        public static IVehicleCommunicationDeviceLocator DeviceLocator { get; set; } = new OpenXCLocator();

        /// <summary>
        /// The current session, made for the signed-in user when there is none.
        /// </summary>
        public static VirtualNetwork Instance => VirtualNetwork.Instance ?? Create();

        /// <summary>
        /// The current session when it has a dongle and a vehicle; else null.
        /// </summary>
        public static VirtualNetwork InstanceRequireDevice
        {
            get
            {
                var network = VirtualNetwork.Instance;
                return network?.CommunicationInterface != null && network.VehicleInformation != null ? network : null;
            }
        }

        /// <summary>
        /// The connected dongle; setting it hands it to the session.
        /// </summary>
        public static VehicleCommunicationInterfaceBase Device
        {
            get => _device;
            set
            {
                _device = value;
                Instance.CommunicationInterface = value;
            }
        }

        /// <summary>
        /// Connects the favourite dongle (auto-connect) when it is found nearby; null when there is
        /// none, it is not found, or it does not connect.
        /// </summary>
        public static async Task<VehicleCommunicationInterfaceBase> ConnectFavoriteAsync()
        {
            var favorite = App.GetFavoriteVCM();
            if (string.IsNullOrEmpty(favorite.ID) || DeviceLocator == null)
                return null;
            var device = (await DeviceLocator.GetAvailableDevices(3000)).FirstOrDefault(d => d.Name == favorite.ID);
            if (device == null || await device.Connect() != ConnectionStatus.Connected)
                return null;
            Log.Info($"Auto-connected VCM {device.Name}");
            Device = device;
            App.IsConnected = true;
            return device;
        }

        /// <summary>
        /// A new session for the signed-in user, keeping the dongle; it becomes
        /// VirtualNetwork.Instance.
        /// </summary>
        public static VirtualNetwork Create()
        {
            string lang = App.TwoLetterISOLanguageCode, country = App.TwoLetterISOCountryCode;
            var user = App.User;
            var vehicleNetworkClient = new VehicleNetworkClient(ServiceSettings.Zentanix("/vehicle/network"), user?.UserId,
                (user?.UserType ?? UserType.UNKNOWN).ToString(), user?.CountryCode ?? country, user?.LanguageCode ?? lang);

            return new VirtualNetwork(_device,
                new VehicleNetworkRepository(vehicleNetworkClient),
                new DiagnosticTroubleCodeRespository(lang, country),
                new AcronymRepository(lang, country),
                new MasterDidList2Repository(lang, country),
                new MasterModuleListRepository(lang, country),
                new ArticleRepository(ServiceSettings.Zentanix("/tsb"), country, lang),
                new SecurityRepository(ServiceSettings.Zentanix("/security/level")),
                new SecurityTypeRepository(ServiceSettings.Zentanix("/security/code")),
                new AppPackagingRepository(ServiceSettings.Zentanix("/packaging/manifest")),
                new KeyTokenRepository(new KeyTokenClient(ServiceSettings.Zentanix("/nastf"))),
                line => Log.Info(line));
        }
    }
}
