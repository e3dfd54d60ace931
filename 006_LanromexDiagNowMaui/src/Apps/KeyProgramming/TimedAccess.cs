/*
 * Unlocks one module at a time for key programming: the module's timed seed goes with vehicle and
 * user data to the security service, and the key it returns is sent back to that module.
 */
using System.Threading.Tasks;
using Lanromex.DiagNow.Maui.Data.Enumerations;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.Jalrenor.Comms.Utilities;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Module = Lanromex.Jalrenor.Comms.Domain.Models.Module;

namespace Lanromex.DiagNow.Maui.Apps.KeyProgramming
{
    /// <summary>
    /// Key operations with timed access: the PCM and the BCM each give their timed security code
    /// (seed), and each is unlocked with the key that the security service gives for it.
    /// </summary>
    public class TimedAccess : PatsBase
    {
        public TimedAccess(ToolInformation toolInformation, KeyProgrammingUtils utils, int keysRequired) : base(toolInformation, utils, keysRequired)
        {
            // GrantAccess gets Unlock as the per-module step, with the PCM and the BCM as its
            // modules.
            SetTask(ct => GrantAccess(Unlock, _utils.Pcm, _utils.Bcm));
        }

        private async Task<bool> Unlock(Module module)
        {
            var seed = await _utils.RequestTimedSecurityCode(module);
            // Without a seed the security service is never asked, and the module counts as not
            // unlocked.
            if (seed == null)
                return false;

            // The address goes as uppercase hex without a prefix (0x726 gives "726"), and any user
            // type other than DEALER is sent as AFTERMARKET.
            var response = await VirtualNetworkLocator.Instance.SecurityRepository.GetSecurityLevel(new GetSecurityLevelRequestType
            {
                ModuleAddress = module.Address.ToString("X"),
                VIN = VirtualNetworkLocator.Instance.VehicleInformation.Vin,
                Seed = seed,
                SecurityLevel = "1",
                UserID = App.User.UserId,
                UserType = App.User.UserType == UserType.DEALER ? UserTypeType.DEALER : UserTypeType.AFTERMARKET,
                LanguageCode = App.User.LanguageCode,
                CountryCode = App.User.CountryCode
            }, App.User.SecuredToken, KeyToken);

            // The module's acceptance of the key is Unlock's result.
            return await _utils.SendTimedSecurityKey(module, response.SecurityLevelResponse.Key);
        }
    }
}
