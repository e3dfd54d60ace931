using System.Linq;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Extensions;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.Enumerations;

namespace Lanromex.Jalrenor.Comms.Utilities
{
    /// <summary>
    /// The vehicle requests of key programming, each sent through the module it names:
    /// 22 DE01 ignition status (00 off, 01 accessory, 02 run), 22 DE02 security type (00 coded,
    /// 01 timed), 22 DE03 minimum number of keys, 22 DE04 number of keys programmed; 27 01/02 the
    /// timed security code (seed) and its key, 27 03/04 the outcode and its incode; 31 01 DE10
    /// erase all keys, 31 01 DE11 program a key, 2E DE00 01 00 delivery mode. Key operations go to
    /// ToolsModule, the module found to hold the keys.
    /// </summary>
    public class KeyProgrammingUtils
    {
        /// <summary>
        /// The value a count request gives when the module does not tell it.
        /// </summary>
        private const byte Unknown = 255;

        public KeyProgrammingUtils(Module pcm, Module bcm, Module rfa, Module ipc)
        {
            Pcm = pcm;
            Bcm = bcm;
            Rfa = rfa;
            Ipc = ipc;
        }

        public Module Pcm { get; }

        public Module Bcm { get; }

        public Module Rfa { get; }

        public Module Ipc { get; }

        /// <summary>
        /// The module that holds the keys; every key operation addresses it.
        /// </summary>
        public static Module ToolsModule { get; set; }

        /// <summary>
        /// True when the BCM reports the ignition in run.
        /// </summary>
        public async Task<bool> CheckIgnitionStatus() => await ReadByte(Bcm, 0xDE01) == 0x02;

        /// <summary>
        /// The BCM's security type; coded when it does not tell.
        /// </summary>
        public async Task<SecurityType> RequestSecurityType() => await ReadByte(Bcm, 0xDE02) == 0x01 ? SecurityType.Timed : SecurityType.Coded;

        public async Task<int> RequestMinimumNumberOfKeysRequired(Module module) => await ReadByte(module, 0xDE03);

        public Task<byte> RequestNumberOfKeysProgrammed(Module module) => ReadByte(module, 0xDE04);

        /// <summary>
        /// The module's seed for timed access in hex; null when it gives none.
        /// </summary>
        public Task<string> RequestTimedSecurityCode(Module module) => RequestSeed(module, 0x01);

        public Task<bool> SendTimedSecurityKey(Module module, string key) => SendKey(module, 0x02, key);

        /// <summary>
        /// The module's outcode for coded access in hex; null when it gives none.
        /// </summary>
        public Task<string> RequestOutcode(Module module) => RequestSeed(module, 0x03);

        public Task<bool> SendIncode(Module module, string incode) => SendKey(module, 0x04, incode);

        public Task<bool> EraseKeys() => Routine(0xDE10);

        public Task<bool> ProgramKey() => Routine(0xDE11);

        public async Task<bool> WriteDeliveryMode()
        {
            var response = await ToolsModule.WriteToDataIdentifierAsync(new DataIdentifier { Id = 0xDE00 }, new byte[] { 0x01, 0x00 });
            return IsPositive(response);
        }

        private static async Task<byte> ReadByte(Module module, int did)
        {
            if (module == null)
                return Unknown;
            var response = await module.ReadDataIdentifierAsync(new DataIdentifier { Id = did });
            return IsPositive(response) && response.Payload?.Length > 0 ? response.Payload[0] : Unknown;
        }

        private async Task<bool> Routine(int id)
        {
            var response = await ToolsModule.PerformRoutine(new[] { (byte)(id >> 8), (byte)id });
            return IsPositive(response);
        }

        private static async Task<string> RequestSeed(Module module, byte level)
        {
            if (module == null)
                return null;
            var response = await SecurityAccess(module, new[] { (byte)0x27, level });
            return IsPositive(response) && response.Data.Length > 4 ? response.Data.Skip(4).ToArray().ConvertToHexString() : null;
        }

        private static async Task<bool> SendKey(Module module, byte level, string key)
        {
            var request = new[] { (byte)0x27, level }.Concat(key.ConvertToByteArray()).ToArray();
            return IsPositive(await SecurityAccess(module, request));
        }

        /// <summary>
        /// Security access (27) has no request of its own on Module: it is built for the module and
        /// sent through the module's network as Module's own requests are.
        /// </summary>
        private static async Task<VehicleMessage> SecurityAccess(Module module, byte[] request)
        {
            var message = VehicleMessage.Build(module, request);
            var responses = await module.Network.CommunicationInterface.RequestAsync(message, 500, true);
            return responses.LastOrDefault(x => module.IsMatch(x) && x.Mode == message.Mode);
        }

        /// <summary>
        /// A reply from the module that is positive; a missing reply (default) has no data.
        /// </summary>
        private static bool IsPositive(VehicleMessage response) =>
            response.Data != null && response.NegativeResponseCode == NegativeResponseCode.Success;
    }
}
