/*
 * Wires the coded unlock into the key-programming flow. The constructor makes the step's task hand
 * Unlock and the tools module to GrantAccess from the base class. Unlock reads the module's
 * outcode, sends it to the security service with the vehicle, the user and the operation, then
 * sends the returned incode back to the module. Unlock's bool reports whether the unlock worked.
 */
using System.Threading.Tasks;
using Lanromex.DiagNow.Maui.Data.Enumerations;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.Jalrenor.Comms.Enumerations;
using Lanromex.Jalrenor.Comms.Utilities;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Module = Lanromex.Jalrenor.Comms.Domain.Models.Module;

namespace Lanromex.DiagNow.Maui.Apps.KeyProgramming
{
    /// <summary>
    /// Key operations with coded access: the key module gives its outcode, and is unlocked with the
    /// incode that the security service gives for it and for the operation (AccessReason).
    /// </summary>
    public class CodedAccess : PatsBase
    {
        public CodedAccess(ToolInformation toolInformation, KeyProgrammingUtils utils, int keysRequired) : base(toolInformation, utils, keysRequired)
        {
            // The step's task ignores its cancellation token; Unlock itself is only passed along,
            // and GrantAccess decides when it runs.
            SetTask(ct => GrantAccess(Unlock, KeyProgrammingUtils.ToolsModule));
        }

        private async Task<bool> Unlock(Module module)
        {
            var outcode = await _utils.RequestOutcode(module);
            // With no outcode, the security service is never called and Unlock reports false.
            if (outcode == null)
                return false;

            // The address goes out as uppercase hex without a prefix, so address 0x726 is sent as
            // "726". Any user type other than DEALER, UNKNOWN included, is sent as AFTERMARKET.
            var response = await VirtualNetworkLocator.Instance.SecurityTypeRepository.GetSecurityCode(new GetSecurityCodeRequestType
            {
                SecurityRequestType = nameof(SecurityType.Coded),
                AccessReason = AccessReason,
                VIN = VirtualNetworkLocator.Instance.VehicleInformation.Vin,
                OutCode = outcode,
                ModuleAddress = module.Address.ToString("X"),
                UserID = App.User.UserId,
                UserType = App.User.UserType == UserType.DEALER ? UserTypeType.DEALER : UserTypeType.AFTERMARKET,
                LanguageCode = App.User.LanguageCode,
                CountryCode = App.User.CountryCode
            }, App.User.SecuredToken, KeyToken);

            return await _utils.SendIncode(module, response.SecurityResponse.Incode);
        }
    }
}
