// Stand-in for the maker's Bluetooth LE library: the simulated vehicle as read from stubs/data/vehicles.json,
// with the state each module keeps while the dongle talks to it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Lanromex.Jalrenor.BluetoothLE.Simulation
{
    internal class VehicleFile
    {
        public List<VehicleData> Vehicles { get; set; } = new List<VehicleData>();

        public static List<VehicleData> Load(string path)
        {
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            return JsonSerializer.Deserialize<VehicleFile>(File.ReadAllText(path), options).Vehicles;
        }
    }

    internal class VehicleData
    {
        public string Vin { get; set; }

        /// <summary>
        /// The dongle's battery reading; raw × 51.7 = millivolts (244 ≈ 12.6 V).
        /// </summary>
        public int BatteryRaw { get; set; }

        /// <summary>
        /// off, accessory or run.
        /// </summary>
        public string Ignition { get; set; }

        /// <summary>
        /// Bit rate of the secondary bus (pins 3/11); the dongle reaches bus 2 only at this rate.
        /// </summary>
        public int SecondaryBusRate { get; set; } = 500000;

        /// <summary>
        /// Codes OBD mode 03 reports, like "P0420"; mode 04 clears them.
        /// </summary>
        public List<string> ObdCodes { get; set; } = new List<string>();
        public List<ModuleData> Modules { get; set; } = new List<ModuleData>();
    }

    internal class ModuleData
    {
        /// <summary>
        /// Request address in hex, like "7E0"; the module answers from this address + 8.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 1 = HS-CAN (pins 6/14), 2 = the secondary bus (pins 3/11).
        /// </summary>
        public int Bus { get; set; } = 1;
        public string PartNumber { get; set; }

        /// <summary>
        /// GGDS (UDS: 19, D100) or GDS (18).
        /// </summary>
        public string Specification { get; set; }
        public bool Responds { get; set; } = true;

        /// <summary>
        /// Answers the OBD services (03, 04, 09).
        /// </summary>
        public bool Obd { get; set; }

        /// <summary>
        /// Hex constant for security access (27): key = seed XOR constant, byte by byte; null = no
        /// security access.
        /// </summary>
        public string SecurityConstant { get; set; }
        /// <summary>
        /// Set in the module that holds the keys (key programming: DIDs DE01-DE04, routines DE10
        /// and DE11).
        /// </summary>
        public int? KeysProgrammed { get; set; }
        public int? MinimumKeys { get; set; }

        /// <summary>
        /// Key programming's security access: timed or coded.
        /// </summary>
        public string SecurityType { get; set; }
        public List<DtcData> Dtcs { get; set; } = new List<DtcData>();

        /// <summary>
        /// DID in hex (like "406B") to its value in hex.
        /// </summary>
        public Dictionary<string, string> Dids { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Routine id in hex (like "0202") to its result record in hex, read back with 31 03.
        /// </summary>
        public Dictionary<string, string> Routines { get; set; } = new Dictionary<string, string>();

        [JsonIgnore] public int RequestAddress => Convert.ToInt32(Address, 16);
        [JsonIgnore] public bool Ggds => Specification == "GGDS";
        [JsonIgnore] public byte Session { get; set; } = 1;
        [JsonIgnore] public bool Unlocked { get; set; }
        [JsonIgnore] public byte[] Seed { get; set; }
        [JsonIgnore] public int SeedLevel { get; set; }
        [JsonIgnore] public HashSet<string> StartedRoutines { get; } = new HashSet<string>();
    }

    internal class DtcData
    {
        /// <summary>
        /// Like "P0420", "C0035", "B1A00" or "U0100".
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Failure type byte in hex.
        /// </summary>
        public string FailureType { get; set; } = "00";

        /// <summary>
        /// Status byte in hex.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// The two DTC bytes: P/C/B/U in the top two bits, then the four digits.
        /// </summary>
        public static int Id(string code) => ("PCBU".IndexOf(char.ToUpperInvariant(code[0])) << 14) | Convert.ToInt32(code.Substring(1), 16);
    }
}
