/*
 * Holds one raw diagnostic frame and parses its parts from the byte array on demand. Address,
 * Mode, Pid and Payload read the layout described on the struct and cache what they parse in
 * private fields, which the Data setter clears. The Build methods lay out a new frame from a
 * module's address plus either raw bytes or a mode, pid and payload. They choose the bus from the
 * pins of the module's network. The static properties are ready-made frames, and the Address
 * setter clones the array before retargeting one.
 */
using Lanromex.Jalrenor.Comms.Domain.Contracts;
using System;
using System.Linq;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Extensions;

namespace Lanromex.Jalrenor.Comms.Domain.Models
{
    /// <summary>
    /// Data layout: a 2-byte big-endian target address, a mode byte, the pid (1 byte for OBD modes,
    /// otherwise 2), then the payload. Copying the struct copies the array reference, not the
    /// bytes.
    /// </summary>
    public struct VehicleMessage : IVehicleMessage
    {
        #region Properties

        public long TimeStamp { get; set; }

        /// <summary>
        ///     Streaming rate 
        /// </summary>
        public int Frequency { get; set; }

        /// <summary>
        ///     0 is used if bus is unknown
        /// </summary>
        public int Bus { get; set; }

        public NegativeResponseCode NegativeResponseCode { get; set; }

        /// <summary>
        /// Setting Data stores the array as given, without a copy, and clears every cached part so
        /// the getters parse the new bytes.
        /// </summary>
        public byte[] Data
        {
            get => data;
            set
            {
                address = 0;
                mode = 0;
                pid = 0;
                payload = null;

                data = value;
            }
        }

        public int Address
        {
            get
            {
                // 0 marks "not parsed", so a genuine address of 0 is re-read on each call. Frame
                // [0x01, 0x02, ...] gives 258. Because this is a struct, caching done on a copy,
                // such as a value returned by a property, is not seen by the original.
                if (address == 0 && Data != null && Data.Length >= 2)
                {
                    address = Data[0] * 256 + Data[1];
                }
                return address;
            }
            // Writes only the low two bytes big-endian into data[0..1]; higher bits are dropped.
            // If no data exists, a 2-byte array is created; otherwise the bytes are copied first,
            // so a copy of a static template leaves the template's bytes as they were.
            set
            {
                address = value;
                // On a little-endian host, GetBytes followed by Reverse gives big-endian order, so
                // indices 2..3 hold the low two bytes: 0x7E0 gives [00,00,07,E0] and copies 07,E0.
                // Cached mode, pid and payload stay valid because only bytes 0..1 change.
                var addressBytes = BitConverter.GetBytes(value);
                Array.Reverse(addressBytes);
                data = data == null ? new byte[2] : (byte[])data.Clone();
                Array.Copy(addressBytes, 2, data, 0, 2);
            }
        }

        public int Mode
        {
            get
            {
                // Byte 2 is taken as-is. A mode byte of 0 is re-read each time, for the same
                // reason as Address.
                if (mode == 0 && Data != null && Data.Length >= 3)
                {
                    mode = Data[2];
                }
                return mode;
            }
        }

        public int Pid
        {
            get
            {
                // OBD modes need 4 bytes, the others 5.
                if (pid == 0 && Data != null && Data.Length >= 4)
                {
                    // obdModes holds decimal 1 to 10, so mode 0x0A counts as OBD and 0x10 does
                    // not. Mode 0x2A followed by bytes 0x12 0x34 gives pid 0x1234 = 4660, while
                    // mode 0x01 followed by 0x0C gives 12.
                    if (obdModes.Contains(Mode))
                    {
                        pid = Data[3];
                    }
                    else if (Data.Length >= 5)
                    {
                        pid = Data[3] * 256 + Data[4];
                    }
                }
                return pid;
            }
        }

        public byte[] Payload
        {
            get
            {
                try
                {
                    // Computed only for a Success code; otherwise it stays null. Null Data, or
                    // data shorter than the header, throws inside and returns null through the
                    // catch. A frame of exactly header length gives an empty array, and
                    // [01,02,2A,12,34,41,42] gives [41,42].
                    if (payload == null && NegativeResponseCode == NegativeResponseCode.Success)
                    {
                        if (obdModes.Contains(Mode))
                        {
                            payload = new byte[(Data.Length - 4)];
                            Array.Copy(Data, 4, payload, 0, payload.Length);
                        }
                        else
                        {
                            payload = new byte[(Data.Length - 5)];
                            Array.Copy(Data, 5, payload, 0, payload.Length);
                        }
                    }

                    return payload;
                }
                catch (Exception)
                {
                    return payload;
                }
            }
        }

        public string PayloadAsString => Payload.ConvertToHexString();

        #endregion

        #region Global Methods
        /// <summary>
        /// message must already start with the mode byte, which is placed after the module's low
        /// two address bytes. Bus is 1 when the module's logical network uses pin 6, otherwise 2.
        /// </summary>
        public static VehicleMessage Build(Module module, byte[] message)
        {
            var data = new byte[message.Length + 2];

            var targetAddress = BitConverter.GetBytes(module.Address);
            Array.Reverse(targetAddress);

            //Copy Target
            Array.Copy(targetAddress, 2, data, 0, 2);

            //Copy Payload
            Array.Copy(message, 0, data, 2, message.Length);

            return new VehicleMessage
            {
                Bus = module.LogicalNetwork.Pins.Contains(6) ? 1 : 2,
                Data = data
            };
        }
        /// <summary>
        /// A null payload becomes empty. Mode is written as (byte)mode, so only its low 8 bits
        /// reach the frame, while the OBD check uses the full int.
        /// </summary>
        public static VehicleMessage Build(Module module, int mode, int pid, byte[] payload = null)
        {
            if (payload == null)
                payload = new byte[0];

            // After Reverse (on a little-endian host) the pid is big-endian, so index 3 is its low
            // byte and indices 2..3 its low two bytes; higher bits are dropped. Module 0x7E0, mode
            // 0x2A, pid 0x1234 with no payload gives [07,E0,2A,12,34], and mode 1 with pid 0x0C
            // gives [07,E0,01,0C].
            var pidBytes = BitConverter.GetBytes(pid);
            Array.Reverse(pidBytes);

            byte[] data;
            //OBD modes have single byte pids
            if (obdModes.Contains(mode))
            {
                data = new byte[4 + payload.Length];
                Array.Copy(pidBytes, 3, data, 3, 1);
                if (payload.Length != 0)
                    Array.Copy(payload, 0, data, 4, payload.Length);
            }
            else //Proprietary modes have extended pids, two bytes even below 256
            {
                data = new byte[5 + payload.Length];
                Array.Copy(pidBytes, 2, data, 3, 2);
                if (payload.Length != 0)
                    Array.Copy(payload, 0, data, 5, payload.Length);
            }

            var targetAddress = BitConverter.GetBytes(module.Address);
            Array.Reverse(targetAddress);

            //Copy Target
            Array.Copy(targetAddress, 2, data, 0, 2);

            //Copy Mode
            data[2] = (byte)mode;

            return new VehicleMessage
            {
                Bus = module.LogicalNetwork.Pins.Contains(6) ? 1 : 2,
                Data = data
            };
        }
        #endregion

        #region Static Messages
        //**************************DOMAIN MESSAGES******************************
        public static VehicleMessage BCMVinRequest { get; private set; } = new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0x26, 0x22, 0xF1, 0x90 } };
        /// <summary>
        /// Each template is created once. Reading the property returns a struct copy that shares
        /// the template's byte array. Setting Data or Address on the copy leaves the template
        /// alone, but writing into the shared array changes it.
        /// </summary>
        public static VehicleMessage PrimaryPCMVinRequest { get; private set; } = new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0xE0, 0x09, 0x02 } };
        public static VehicleMessage VinRequest { get; private set; } = new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0xE0, 0x22, 0xF1, 0x90 } };
        public static VehicleMessage PcmPartnumberRequest { get; private set; } = new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0xE0, 0x22, 0xF1, 0x88 } };
        public static VehicleMessage PrimaryFunctionalVinRequest { get; private set; } = new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0xDF, 0x09, 0x02 } };
        public static VehicleMessage SecondaryFunctionalVinRequest { get; private set; } = new VehicleMessage { Bus = 2, Data = new byte[] { 0x07, 0xDF, 0x09, 0x02 } };
        /// <summary>
        /// Frames whose first two bytes are zero read Address 0 until the Address setter writes a
        /// target into a copy.
        /// </summary>
        public static VehicleMessage GdsDtcRequest { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x00, 0x00, 0x18, 0x00, 0xFF, 0x00 } };
        public static VehicleMessage GgdsDtcRequest { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x00, 0x00, 0x19, 0x02, 0x8F } };
        public static VehicleMessage GdsClearDtcRequest { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x00, 0x00, 0x14, 0xFF } };
        public static VehicleMessage GgdsClearDtcRequest { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x00, 0x00, 0x14, 0xFF, 0xFF, 0xFF } };
        public static VehicleMessage PrimaryFunctionalDtcRequest { get; private set; } = new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0xDF, 0x19, 0x02, 0x8F } };
        public static VehicleMessage SecondaryFunctionalDtcRequest { get; private set; } = new VehicleMessage { Bus = 2, Data = new byte[] { 0x07, 0xDF, 0x19, 0x02, 0x8F } };
        public static VehicleMessage GgdsOndemandDtcRequest { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x00, 0x00, 0x31, 0x01, 0x02, 0x02 } };
        public static VehicleMessage GgdsOndemandDtcRequestStatus { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x00, 0x00, 0x31, 0x03, 0x02, 0x02 } };
        public static VehicleMessage Ping { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x00, 0x00, 0x22, 0xD1, 0x00 } };
        public static VehicleMessage PingPCM { get; private set; } = new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0xE0, 0x22, 0xD1, 0x00 } };
        public static VehicleMessage OBDMode3 { get; private set; } = new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0xDF, 0x03 } };
        public static VehicleMessage OBDMode4 { get; private set; } = new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0xDF, 0x04 } };
        //**************************DOMAIN MESSAGES******************************


        //**************************DS1 MESSAGES*********************************
        public static VehicleMessage DiagnosticSessionControl { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x00, 0x00, 0x10, 0x03 } };
        public static VehicleMessage DiagnosticSessionControlIgnoreResponse { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x00, 0x00, 0x10, 0x83 } };
        public static VehicleMessage DefaultSessionControl { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x00, 0x00, 0x10, 0x81 } };
        public static VehicleMessage ControlDTCSettingOff { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x07, 0xdf, 0x85, 0x82 } };
        public static VehicleMessage ControlDTCSettingOn { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x00, 0x00, 0x85, 0x01 } };
        public static VehicleMessage SecurityAccess { get; private set; } = new VehicleMessage { Bus = 0, Data = new byte[] { 0x00, 0x00, 0x27, 0x00 } };
        //**************************DS1 MESSAGES*********************************

        //**************************ZENTANIX MESSAGES********************************
        //NOTE: the target is set after creating a copy
        public static VehicleMessage TesterPresent { get; private set; } = new VehicleMessage { Bus = 1, Data = new byte[] { 0x07, 0xDF, 0x3E, 0x80 } };
        //**************************ZENTANIX MESSAGES********************************

        //Build target modes override the mode, preserve the address. Use Address setter
        #region Building variables.
        //OBD Modes examples: mode:1 pid:0 payload:... ([DATA BYTE 00]...[DATA BYTE 08]);
        //                    mode:3 pid:4 payload:...([DTC CODE BYTE 00]...[DTC CODE BYTE 08]);
        //Normal Modes examples: mode:22 pid: 1000 payload:... ([DATA BYTE 00]...[DATA BYTE 08]);
        //                       mode:25 pid:  990 payload:... ([DTC CODE BYTE 00]...[DTC CODE BYTE 08]);
        private static readonly int[] obdModes = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
        /// <summary>
        /// Parse caches for the getters; 0 or null means not yet parsed, and the Data setter resets
        /// them.
        /// </summary>
        private int address;
        private int mode;
        private int pid;
        private byte[] payload;
        /// <summary>
        /// The raw frame, shared by reference with copies of the struct and with the array passed
        /// to the Data setter.
        /// </summary>
        private byte[] data;
        //**************************Building variables.***************************

        #endregion
        #endregion
    }
}
