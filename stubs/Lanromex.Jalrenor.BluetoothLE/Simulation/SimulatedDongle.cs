// Stand-in for the maker's Bluetooth LE library: a simulated dongle plugged into a simulated vehicle.
// It reads the dongle's binary commands from the write characteristic and answers each one, computed
// from the request and the vehicle's state, through notifications of at most 20 bytes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.BluetoothLE.Simulation
{
    internal class SimulatedDongle
    {
        public const string FirmwareVersion = "8.0.0";
        public const string DeviceId = "SIM0000001";
        public const string MacAddress = "02:00:00:00:00:01";
        private const int NotificationSize = 20;
        private const int FunctionalAddress = 0x7DF;

        private readonly object gate = new object();
        private readonly Channel<byte[]> notifications = Channel.CreateUnbounded<byte[]>(new UnboundedChannelOptions { SingleReader = true });
        private readonly Action<byte[]> deliver;
        private readonly List<byte> command = new List<byte>();
        private readonly Dictionary<string, CancellationTokenSource> periodic = new Dictionary<string, CancellationTokenSource>();
        private readonly List<byte> file = new List<byte>();
        private readonly byte[] flashStatus = new byte[5];
        private int commandLength;
        private int filePosition;
        private int busSpeed;
        private int filterId;

        public SimulatedDongle(VehicleData vehicle, Action<byte[]> deliver)
        {
            Vehicle = vehicle;
            this.deliver = deliver;
            _ = Task.Run(DeliverAsync);
        }

        public VehicleData Vehicle { get; }

        public string Name => "OPENXC-VI-" + DeviceId.Substring(DeviceId.Length - 4);

        /// <summary>
        /// Takes one write. Only firmware update (0x11) and file (0x12) commands carry their length
        /// and span writes; every other command is one write.
        /// </summary>
        public void Receive(byte[] data)
        {
            lock (gate)
            {
                if (command.Count == 0)
                {
                    commandLength = data.Length;
                    if (data[0] == 0x11 && data.Length >= 3)
                        commandLength = 6 + (data[1] << 8 | data[2]);
                    else if (data[0] == 0x12 && data.Length > 5)
                        commandLength = 5 + (data[2] << 16 | data[3] << 8 | data[4]);
                }
                command.AddRange(data);
                if (command.Count < commandLength)
                    return;

                var received = command.ToArray();
                command.Clear();
                Handle(received);
            }
        }

        /// <summary>
        /// Drops a half-received command and stops the periodic messages, as a dropped link does.
        /// </summary>
        public void Reset()
        {
            lock (gate)
            {
                command.Clear();
                foreach (var repeat in periodic.Values)
                    repeat.Cancel();
                periodic.Clear();
            }
        }

        private void Handle(byte[] c)
        {
            switch (c[0])
            {
                case 0x01: Reply(Join(new byte[] { 0x01, 0x01 }, Encoding.ASCII.GetBytes(FirmwareVersion))); break;
                case 0x02: Reply(Join(new byte[] { 0x02, 0x01 }, Encoding.ASCII.GetBytes(DeviceId))); break;
                case 0x03: DiagnosticRequest(c); break;
                case 0x0D:
                    var known = c.Length > 1 && c[1] <= 2;
                    if (known)
                        busSpeed = c[1];
                    Reply(0x0D, (byte)(known ? 1 : 0));
                    break;
                case 0x0E:
                    // Only adding a filter is answered, with the new filter's id.
                    if (c.Length >= 7 && c[2] == 1)
                        Reply(0x0E, (byte)(c[1] == 1 || c[1] == 2 ? 1 : 0), (byte)++filterId);
                    break;
                case 0x10: Reply(0x10, 0x01, (byte)(Vehicle.BatteryRaw >> 8), (byte)Vehicle.BatteryRaw); break;
                case 0x11: FirmwareUpdate(c); break;
                case 0x12: FileRequest(c); break;
                case 0x13:
                    // A message sets the five status bytes; a bare query reads them.
                    Array.Copy(c, 1, flashStatus, 0, Math.Min(5, c.Length - 1));
                    Reply(Join(new byte[] { 0x13, 0x01 }, flashStatus));
                    break;
            }
        }

        /// <summary>
        /// [03, bus, action (1 add, 2 cancel), frequency, addrHi, addrLo, SID, ...]: acked, then answered
        /// by each module the request reaches. A request with a frequency repeats until cancelled.
        /// </summary>
        private void DiagnosticRequest(byte[] c)
        {
            Reply(0x03, 0x01);
            if (c.Length < 7)
                return;

            // Bus 0 names no bus: the dongle sends on its first bus.
            var bus = c[1] == 0 ? 1 : c[1];
            var request = c.Skip(4).ToArray();
            var key = bus + Convert.ToHexString(request);
            if (periodic.Remove(key, out var repeat))
                repeat.Cancel();
            if (c[2] != 1)
                return;

            if (c[3] > 0)
            {
                var stop = new CancellationTokenSource();
                periodic[key] = stop;
                _ = RepeatAsync(bus, request, 1000 / c[3], stop.Token);
            }
            Answer(bus, request);
        }

        private async Task RepeatAsync(int bus, byte[] request, int interval, CancellationToken stop)
        {
            try
            {
                while (true)
                {
                    await Task.Delay(interval, stop);
                    lock (gate)
                    {
                        if (!stop.IsCancellationRequested)
                            Answer(bus, request);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Replies [0C, success, bus, nrc, respAddrHi, respAddrLo, request SID, ...] for each module
        /// reached: the one at the address, or, for 0x7DF, every module on the bus that knows the
        /// request. Positive replies carry the request SID in place of SID + 0x40.
        /// </summary>
        private void Answer(int bus, byte[] request)
        {
            var address = request[0] << 8 | request[1];
            var service = request.Skip(2).ToArray();
            var rate = busSpeed == 2 ? 125000 : 500000;
            if (bus == 2 && rate != Vehicle.SecondaryBusRate)
                return;

            foreach (var module in Vehicle.Modules.Where(m => m.Responds && m.Bus == bus && (address == FunctionalAddress || m.RequestAddress == address)))
            {
                var (nrc, data) = Serve(module, service);
                if (nrc == 0 && data == null)
                    continue;
                // Functional requests get no "not supported" or "out of range" answers.
                if (address == FunctionalAddress && nrc is 0x11 or 0x12 or 0x31 or 0x7E or 0x7F)
                    continue;

                var from = module.RequestAddress + 8;
                var header = new byte[] { 0x0C, (byte)(nrc == 0 ? 1 : 0), (byte)bus, nrc, (byte)(from >> 8), (byte)from };
                Reply(Join(header, nrc == 0 ? data : new[] { service[0] }));
            }
        }

        /// <summary>
        /// One module's answer: (0, data) positive, (nrc, null) negative, (0, null) none.
        /// </summary>
        private (byte, byte[]) Serve(ModuleData module, byte[] s)
        {
            var sid = s[0];
            var suppress = s.Length > 1 && (s[1] & 0x80) != 0;
            if (sid <= 0x0A && !module.Obd)
                return Negative(0x11);
            if (s.Length < 2 && sid != 0x03 && sid != 0x04)
                return Negative(0x13);

            switch (sid)
            {
                case 0x03:
                    var codes = Vehicle.ObdCodes.SelectMany(code => Bytes(DtcData.Id(code), 2));
                    return Positive(Join(new byte[] { 0x03, (byte)Vehicle.ObdCodes.Count }, codes.ToArray()));
                case 0x04:
                    Vehicle.ObdCodes.Clear();
                    module.Dtcs.Clear();
                    return Positive(new byte[] { 0x04 });
                case 0x09:
                    if (s[1] != 0x02)
                        return Negative(0x12);
                    return Positive(Join(new byte[] { 0x09, 0x02, 0x01 }, Encoding.ASCII.GetBytes(Vehicle.Vin)));
                case 0x10:
                    var session = (byte)(s[1] & 0x7F);
                    if (session < 1 || session > 3)
                        return Negative(0x12);
                    module.Session = session;
                    module.Unlocked = false;
                    module.Seed = null;
                    return suppress ? None() : Positive(new byte[] { 0x10, session, 0x00, 0x32, 0x01, 0xF4 });
                case 0x14:
                    module.Dtcs.Clear();
                    if (module.Obd)
                        Vehicle.ObdCodes.Clear();
                    return Positive(new byte[] { 0x14 });
                case 0x18:
                    if (module.Ggds)
                        return Negative(0x11);
                    if (s.Length < 3)
                        return Negative(0x13);
                    var gds = module.Dtcs.SelectMany(d => Bytes(DtcData.Id(d.Code), 2).Concat(new[] { Hex(d.Status), (byte)0 }));
                    return Positive(Join(new byte[] { 0x18, s[1], s[2] }, gds.ToArray()));
                case 0x19:
                    if (!module.Ggds)
                        return Negative(0x11);
                    if (s[1] != 0x02)
                        return Negative(0x12);
                    if (s.Length < 3)
                        return Negative(0x13);
                    var ggds = module.Dtcs.Where(d => (Hex(d.Status) & s[2]) != 0)
                        .SelectMany(d => Bytes(DtcData.Id(d.Code), 2).Concat(new[] { Hex(d.FailureType), Hex(d.Status) }));
                    return Positive(Join(new byte[] { 0x19, 0x02, 0xFF }, ggds.ToArray()));
                case 0x22:
                    if (s.Length != 3)
                        return Negative(0x13);
                    var value = ReadDid(module, s[1] << 8 | s[2]);
                    return value == null ? Negative(0x31) : Positive(Join(new byte[] { 0x22, s[1], s[2] }, value));
                case 0x27:
                    return SecurityAccess(module, s);
                case 0x2E:
                    if (s.Length < 4)
                        return Negative(0x13);
                    var did = Convert.ToHexString(s, 1, 2);
                    if (!module.Dids.ContainsKey(did))
                        return Negative(0x31);
                    if (module.Session != 3)
                        return Negative(0x7F);
                    if (module.SecurityConstant != null && !module.Unlocked)
                        return Negative(0x33);
                    module.Dids[did] = Convert.ToHexString(s, 3, s.Length - 3);
                    return Positive(new byte[] { 0x2E, s[1], s[2] });
                case 0x31:
                    return Routine(module, s);
                case 0x3E:
                    if ((s[1] & 0x7F) != 0)
                        return Negative(0x12);
                    return suppress ? None() : Positive(new byte[] { 0x3E, 0x00 });
                case 0x85:
                    var setting = (byte)(s[1] & 0x7F);
                    if (setting != 1 && setting != 2)
                        return Negative(0x12);
                    return suppress ? None() : Positive(new byte[] { 0x85, setting });
                default:
                    return Negative(0x11);
            }
        }

        private byte[] ReadDid(ModuleData module, int did)
        {
            if (did == 0xD100)
                return module.Ggds ? new[] { module.Session } : null;
            if (module.Dids.TryGetValue(did.ToString("X4"), out var value))
                return Convert.FromHexString(value);
            if (did == 0xF190)
                return Encoding.ASCII.GetBytes(Vehicle.Vin);
            if (did == 0xF188 && module.PartNumber != null)
                return Encoding.ASCII.GetBytes(module.PartNumber);
            if (module.KeysProgrammed == null)
                return null;
            // Key programming, read from the module that holds the keys: DE01 ignition (00 off,
            // 01 accessory, 02 run), DE02 security type (00 coded, 01 timed), DE03 minimum number
            // of keys, DE04 number of keys programmed. DE00, the delivery mode, is a DID of the data.
            switch (did)
            {
                case 0xDE01: return new[] { (byte)Array.IndexOf(new[] { "off", "accessory", "run" }, Vehicle.Ignition) };
                case 0xDE02: return new[] { (byte)(module.SecurityType == "timed" ? 1 : 0) };
                case 0xDE03: return new[] { (byte)(module.MinimumKeys ?? 0) };
                case 0xDE04: return new[] { (byte)module.KeysProgrammed };
                default: return null;
            }
        }

        /// <summary>
        /// 27 odd level: the seed (zeros when already unlocked); 27 even level + key: unlocks when
        /// key = seed XOR the module's constant.
        /// </summary>
        private (byte, byte[]) SecurityAccess(ModuleData module, byte[] s)
        {
            if (module.SecurityConstant == null)
                return Negative(0x11);
            if (module.Session == 1)
                return Negative(0x7F);

            var level = s[1];
            var constant = Convert.FromHexString(module.SecurityConstant);
            if (level % 2 == 1)
            {
                var seed = new byte[constant.Length];
                if (!module.Unlocked)
                {
                    Random.Shared.NextBytes(seed);
                    seed[0] |= 1;
                    module.Seed = seed;
                    module.SeedLevel = level;
                }
                return Positive(Join(new byte[] { 0x27, level }, seed));
            }

            if (module.Seed == null || module.SeedLevel != level - 1)
                return Negative(0x24);
            var key = module.Seed.Select((b, i) => (byte)(b ^ constant[i]));
            module.Seed = null;
            if (!s.Skip(2).SequenceEqual(key))
                return Negative(0x35);
            module.Unlocked = true;
            return Positive(new byte[] { 0x27, level });
        }

        /// <summary>
        /// 31 01 start, 31 02 stop, 31 03 results (the routine's record from the data file) of a
        /// routine the module knows; routines run in the extended session.
        /// </summary>
        private (byte, byte[]) Routine(ModuleData module, byte[] s)
        {
            if (s.Length < 4)
                return Negative(0x13);
            var id = Convert.ToHexString(s, 2, 2);
            if (module.KeysProgrammed != null && id is "DE10" or "DE11")
                return KeyRoutine(module, s, id == "DE10");
            if (!module.Routines.TryGetValue(id, out var result))
                return Negative(0x31);
            if (module.Session != 3)
                return Negative(0x7F);

            var echo = new byte[] { 0x31, s[1], s[2], s[3] };
            switch (s[1])
            {
                case 0x01:
                    module.StartedRoutines.Add(id);
                    return Positive(echo);
                case 0x02:
                    module.StartedRoutines.Remove(id);
                    return Positive(echo);
                case 0x03:
                    return module.StartedRoutines.Contains(id) ? Positive(Join(echo, Convert.FromHexString(result))) : Negative(0x24);
                default:
                    return Negative(0x12);
            }
        }

        /// <summary>
        /// 31 01 DE10 erases all keys, 31 01 DE11 programs one more key, in the module that holds
        /// the keys; in the extended session, with security access unlocked where it has any.
        /// </summary>
        private (byte, byte[]) KeyRoutine(ModuleData module, byte[] s, bool erase)
        {
            if (s[1] != 0x01)
                return Negative(0x12);
            if (module.Session != 3)
                return Negative(0x7F);
            if (module.SecurityConstant != null && !module.Unlocked)
                return Negative(0x33);
            module.KeysProgrammed = erase ? 0 : module.KeysProgrammed + 1;
            return Positive(new byte[] { 0x31, s[1], s[2], s[3] });
        }

        /// <summary>
        /// [11, lenHi, lenLo, cmd, 00, data, checksum]: answered [11, cmd, 00, text] when the checksum
        /// holds; the flash info (cmd 0x11) is version, serial, device and MAC, one per line.
        /// </summary>
        private void FirmwareUpdate(byte[] c)
        {
            var length = c[1] << 8 | c[2];
            byte sum = 0;
            for (var i = 0; i < length + 5 && i < c.Length; i++)
                sum += c[i];

            var valid = c.Length == length + 6 && sum == c[length + 5];
            var text = !valid ? "CHECKSUM" : c[3] == 0x11 ? $"{FirmwareVersion}\n{DeviceId}\n{Name}\n{MacAddress}" : "OK";
            Reply(Join(new byte[] { 0x11, c[3], (byte)(valid ? 0 : 1) }, Encoding.ASCII.GetBytes(text)));
        }

        /// <summary>
        /// [12, op, size24, data]: one file kept in memory; answered [12, status, bytes read].
        /// </summary>
        private void FileRequest(byte[] c)
        {
            if (c.Length < 5)
                return;
            var size = c[2] << 16 | c[3] << 8 | c[4];
            var data = c.Skip(5).ToArray();
            var read = new byte[0];
            switch (c[1])
            {
                case 1: filePosition = 0; break;
                case 2: filePosition = Math.Min(size, file.Count); break;
                case 3:
                    read = file.Skip(filePosition).Take(size).ToArray();
                    filePosition += read.Length;
                    break;
                case 4:
                    file.RemoveRange(filePosition, Math.Min(data.Length, file.Count - filePosition));
                    file.InsertRange(filePosition, data);
                    filePosition += data.Length;
                    break;
                case 5: break;
                case 6: file.Clear(); filePosition = 0; break;
                default: Reply(0x12, 0x00); return;
            }
            Reply(Join(new byte[] { 0x12, 0x01 }, read));
        }

        /// <summary>
        /// Frames the payload as [lenHi, lenLo, payload] (len counts itself) and queues it in
        /// notifications of at most 20 bytes.
        /// </summary>
        private void Reply(params byte[] payload)
        {
            var frame = Join(Bytes(payload.Length + 2, 2).ToArray(), payload);
            for (var i = 0; i < frame.Length; i += NotificationSize)
                notifications.Writer.TryWrite(frame.Skip(i).Take(NotificationSize).ToArray());
        }

        /// <summary>
        /// Hands the notifications on one at a time, in order.
        /// </summary>
        private async Task DeliverAsync()
        {
            await foreach (var chunk in notifications.Reader.ReadAllAsync())
            {
                try
                {
                    deliver(chunk);
                }
                catch
                {
                    // A failing listener does not stop the link.
                }
            }
        }

        private static (byte, byte[]) Positive(byte[] data) => (0, data);

        private static (byte, byte[]) Negative(byte nrc) => (nrc, null);

        private static (byte, byte[]) None() => (0, null);

        private static byte Hex(string value) => Convert.ToByte(value, 16);

        private static IEnumerable<byte> Bytes(int value, int count) => Enumerable.Range(0, count).Select(i => (byte)(value >> (8 * (count - 1 - i))));

        private static byte[] Join(byte[] first, byte[] second) => first.Concat(second).ToArray();
    }
}
