/*
 * Updates the firmware of a communication device in flash blocks. UpdateFirmwareAsync polls the
 * device with dummy commands and loads and pads the image. A state machine then reads device
 * information, initialises, erases a run of 32 KB sectors, writes the image in 1 KB blocks from
 * the highest offset downward, and sends the jump command. Every step goes through
 * SendCommandAsync, which hands a command byte and a payload to
 * CommunicationInterface.SendFirmwareUpdateAsync and treats a null reply as failure. Progress,
 * logs and errors go out through OnProgressHandler with the TYPEMESSAGE codes. StopProcess sets a
 * flag that the state loop checks between steps, and CommunicationInterface must be set before an
 * update runs.
 */
using Lanromex.Jalrenor.Comms.Domain.Abstractions;
using Lanromex.Jalrenor.Comms.Domain.Services;
using System;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Comms.Domain.Models
{
    public class VirtualUpdatefirmware
    {
        #region
        private static VirtualNetwork _instance;
        private VehicleCommunicationInterfaceBase _communicationInterface;
        /// <summary>
        /// Selects the base address and the number of sectors erased in UpdateFirmwareAsync.
        /// </summary>
        public enum EnumProgramDevice
        {
            epFlashLoafer = 0,
            epFirmware = 1
        };
        /// <summary>
        /// Filled field by field by SendFlashInfoAsync. The bool constructor sets every string
        /// empty, while the parameterless form leaves the strings null and isValid false.
        /// </summary>
        public struct VciInformation
        {
            public string Version;
            public string MacAddress;
            public string Device;
            public string SerialNumber;

            public VciInformation(bool state)
            {
                Version = "";
                MacAddress = "";
                SerialNumber = "";
                Device = "";
                isValid = state;
            }

            public bool isValid;
        };
        /// <summary>
        /// Set by StopProcess, cleared at the start and end of each update, and checked after every
        /// state step.
        /// </summary>
        private bool forceStopped;

        /// <summary>
        /// The state argument carries one of the TYPEMESSAGE codes, and progress is a percentage
        /// used with TYPEMESSAGE_BAR.
        /// </summary>
        public delegate void ProgressHandler(bool result, int state, string log, string error, int progress);
        public event ProgressHandler OnProgressHandler;

        /// <summary>
        /// Distinct bit values, passed only as the state argument of OnProgressHandler.
        /// </summary>
        public const int
                TYPEMESSAGE_ERR = 1,
                TYPEMESSAGE_LOG = 2,
                TYPEMESSAGE_BAR = 4,
                TYPEMESSAGE_MSG = 8;
        /// <summary>
        /// Command bytes sent as the first argument of SendFirmwareUpdateAsync.
        /// </summary>
        private const Byte
            CMD_INIT_DEVICE = 0x0A,
            CMD_JUMPTOOPENXC = 0x17,
            CMD_FLASHERASE = 0x20,
            CMD_FLASHDOWNLOAD = 0x21,
            CMD_FLASHINFO = 0x11,
            CMD_DUMMY = 0x10;


        public static VirtualNetwork Instance
        {
            get => _instance;
            private set => _instance = value;
        }

        public VehicleCommunicationInterfaceBase CommunicationInterface
        {
            get => _communicationInterface;
            // Null assignments are ignored, so once set the interface cannot be cleared through
            // this property.
            set
            {
                if (value != null)
                {
                    _communicationInterface = value;
                 }
            }
        }
        public void StopProcess()
        {
            forceStopped = true;
        }
        private void StartProcess()
        {
            forceStopped = false;
        }
        /// <summary>
        /// Length 0 means no payload is sent; any non-null reply counts as success.
        /// </summary>
        private async Task<bool> SendDummyRequestAsync()
        {
            byte[] buffout = new byte[2] ;
            if (await SendCommandAsync(CMD_DUMMY,buffout,0)!=null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Parses a reply of more than 20 bytes as fields separated by 0x0A: version up to 8 bytes,
        /// then serial number, device and MAC address up to 18 bytes each. Each loop stops at a
        /// separator, at its limit or at the end of the reply, and the following xx++ steps over
        /// the separator. E.g. a reply starting "1.2\n" gives Version "1.2" and resumes at index 4.
        /// </summary>
        private async Task<VciInformation> SendFlashInfoAsync()
        {
            int xx = 0;
            byte[] buffout= new byte[2] ;

            VciInformation info;
            // Starts with null strings and isValid false; a short or missing reply returns it
            // unchanged. String += on null still concatenates as if empty.
            info = new VciInformation();

            byte[] result = await SendCommandAsync(CMD_FLASHINFO, buffout,0);
            if ((result!=null)&&(result.Length>20))
            {
                int n = 8;
                while ((xx < n) && xx < result.Length && (result[xx] != 0x0A))
                {
                    info.Version += ((char)result[xx]).ToString();
                    xx++;
                }
                xx++;
                n = xx + 18;
                while ((xx < n) && xx < result.Length && (result[xx] != 0x0A))
                {
                    info.SerialNumber += ((char)result[xx]).ToString();
                    xx++;
                }
                xx++;
                n = xx + 18;
                while ((xx < n) && xx < result.Length && (result[xx] != 0x0A))
                {
                    info.Device += ((char)result[xx]).ToString();
                    xx++;
                }
                xx++;
                n = xx + 18;
                while ((xx < n) && xx < result.Length && (result[xx] != 0x0A))
                {
                    info.MacAddress += ((char)result[xx]).ToString();
                    xx++;
                }
                OnProgressHandler?.Invoke(true, TYPEMESSAGE_LOG, $"flash info - VER:{info.Version} SN:{info.SerialNumber} MAC:{info.MacAddress} DEV:{info.Device}", "", 0);
                info.isValid = true;
                return info;
            }
            OnProgressHandler?.Invoke(false, TYPEMESSAGE_LOG, $"flash info - VER:{info.Version} SN:{info.SerialNumber} MAC:{info.MacAddress} DEV:{info.Device}", "", 0);
            return info;
        }
        /// <summary>
        /// The address is sent big-endian in four bytes, e.g. 0x00108000 becomes 00 10 80 00.
        /// </summary>
        private async Task<bool> SendBootFlashEraseAsync(int address)
        {
            byte[] buffout = new byte[4];
            buffout[0] = (byte)((address>>24)&(0xFF));
            buffout[1] = (byte)((address >> 16) & (0xFF));
            buffout[2] = (byte)((address >> 8) & (0xFF));
            buffout[3] = (byte)((address) & (0xFF));
            if (await SendCommandAsync(CMD_FLASHERASE, buffout,4) != null)
            {
                return true;
            }
              else
            {
                return false;
            }
        }
        /// <summary>
        /// The payload is the four address bytes followed by the data, so a 1 KB block sends 1028
        /// bytes.
        /// </summary>
        private async Task<bool> SendBootFlashDownLoadAsync(int address, byte[] buff)
        {
            byte[] buffout = new byte[4+buff.Length];
            buffout[0] = (byte)((address >> 24) & (0xFF));
            buffout[1] = (byte)((address >> 16) & (0xFF));
            buffout[2] = (byte)((address >> 8) & (0xFF));
            buffout[3] = (byte)((address) & (0xFF));
            Buffer.BlockCopy(buff, 0, buffout, 4, buff.Length);
            if (await SendCommandAsync(CMD_FLASHDOWNLOAD, buffout, 4 + buff.Length) != null)
            {
                return true;
            }
             else
            {
                return false;
            }
        }
        private async Task<bool> SendBootFlashInitDeviceAsync()
        {
            byte[] buffout = new byte[2] ;
            if (await SendCommandAsync(CMD_INIT_DEVICE, buffout,0) != null)
            {
                return true;
            }
             else
            {
                return false;
            }
        }
        private async Task<bool> SendBootFlashJumpToOpenXCAsync()
        {
            byte[] buffout = new byte[2];
            if (await SendCommandAsync(CMD_JUMPTOOPENXC, buffout, 0) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Copies the first length bytes of buffout. With length 0 the payload is null, so the
        /// two-byte buffers of the callers are never sent. An InvalidCastException yields null like
        /// a failed reply; other exceptions reach the caller.
        /// </summary>
        private async Task<byte[]> SendCommandAsync(byte cmd, byte[] buffout, int length)
        {
            byte[] buffin=null;
            byte[] buffsend = null;

            if (length != 0)
            {
                buffsend = new byte[length];
                for (int n=0;n<length;n++)
                { buffsend[n] = buffout[n]; }
            }
            try
            {
                buffin =await CommunicationInterface.SendFirmwareUpdateAsync(cmd, buffsend);
            }
            catch (InvalidCastException)
            {
            }
            return buffin;

        }
        /// <summary>
        /// Appends 1024 zero bytes so the image's tail falls inside a full kilobyte. E.g. 5000
        /// bytes become 6024; downward writing then starts at offset 4096, covering the tail at
        /// 4096 to 4999. Any failure returns null, reported as FIRMWARE NOT FOUND.
        /// </summary>
        private byte[] ReadFirmwareFromResource()
        {
           
            try
            {
                byte[] firmware = Lanromex.Jalrenor.Comms.Properties.Resources.firmware;
                Array.Resize<byte>(ref firmware, firmware.Length + 1024);
                return firmware;
            }
            catch (Exception)
            {
                return null;
            }
        }
       /// <summary>
       /// The update loop moves spCheckVersion, spInit, spErase, spProgram (repeated per block),
       /// spFree, spEnd, with spError leading to spEnd; other values fall to the default branch.
       /// </summary>
       private enum EStatusProgram
        {
            spConnect,
            spConnectReset,
            spCheckVersion,
            spInit,
            spEraseAll,
            spErase,
            spProgram,
            spFree,
            spError,
            spEnd
        };
            /// <summary>
            /// Returns true only when the state loop reaches spEnd and the last command sent
            /// succeeded. A stop request or any failing step returns false.
            /// </summary>
            public async Task<bool> UpdateFirmwareAsync(EnumProgramDevice device = EnumProgramDevice.epFirmware, byte[] firmware = null)
        {
            try
            {
                int firmwaresize = 0;
                int indexaddress = 0;
                bool commandresult = false;

                StartProcess();

                int baseaddress;
                // FlashLoafer images are written from 0x00010000, firmware images from 0x00100000.
                if (device == EnumProgramDevice.epFlashLoafer)
                {
                    baseaddress = 0x00010000;
                }
                else
                {
                    baseaddress = 0x00100000;
                }

                // The result of this first request is ignored. The loop below tries up to ten more
                // times, 1 ms apart, until the device replies.
                await SendDummyRequestAsync();

                bool isFlash = false;
                int retry = 0;
                while ((!isFlash)&&(retry++<10))
                {
                    isFlash = await SendDummyRequestAsync();
                    await Task.Delay(1);
                }
                // Gives up without any progress event if the device never answered.
                if (!isFlash)
                {
                    return false;
                }

                //firmware load
                if (firmware == null)
                {
                    firmware=ReadFirmwareFromResource();
                }
                else
                {
                    // Rounded up to whole kilobytes with zeros, so a trailing partial kilobyte is
                    // written too.
                    Array.Resize<byte>(ref firmware, (firmware.Length + 1023) / 1024 * 1024);
                }
                // Null only when the resource image could not be read.
                if (firmware == null)
                {
                    OnProgressHandler?.Invoke(false, TYPEMESSAGE_ERR, "FIRMWARE NOT FOUND", "", 0);
                    return false;
                }
                firmwaresize = firmware.Length;
                // Only a caller passing an empty array ends here, since (0 + 1023) / 1024 * 1024
                // is 0.
                if (firmwaresize == 0)
                {
                    OnProgressHandler?.Invoke(false, TYPEMESSAGE_ERR, "FIRMWARE EMPTY", "", 0);
                    return false;
                }

                EStatusProgram status = EStatusProgram.spCheckVersion;
                int progress = 0;
                do
                {
                  
                    // Percentage is blocks sent over whole kilobytes of the image, which holds at
                    // least one by now.
                    OnProgressHandler?.Invoke(true, TYPEMESSAGE_BAR, "status:" + status.ToString(), " " + progress.ToString(), (progress * 100) / (firmwaresize / 1024));
                   

                    switch (status)
                    {
                        // A missing or short info reply stops the update before anything is
                        // erased.
                        case EStatusProgram.spCheckVersion:
                            var info = await SendFlashInfoAsync();
                            if (info.isValid)
                            {
                                status = EStatusProgram.spInit;
                            }
                            else
                            {
                                OnProgressHandler?.Invoke(true, TYPEMESSAGE_ERR, "INFO ERROR", " ", 0);
                                return false;
                            }
                            break;
                        case EStatusProgram.spInit:
                            // The erase step sets commandresult to true itself, so the flow goes
                            // on to erasing whatever this returns.
                            commandresult = await SendBootFlashInitDeviceAsync();
                            status = EStatusProgram.spErase;
                            break;
                        case EStatusProgram.spErase:
                            commandresult = true;
                            if (device == EnumProgramDevice.epFlashLoafer)
                            {
                                // 30 sectors of 32768 bytes cover 0x00010000 to 0x000FFFFF. The
                                // firmware branch erases 32 sectors, 0x00100000 to 0x001FFFFF.
                                // After the first failed sector, later sectors are skipped and the
                                // state becomes spError.
                                for (int xx = 0; xx < 30; xx++)
                                {
                                    if (commandresult == true)
                                    {
                                        commandresult = await SendBootFlashEraseAsync(baseaddress + xx * 32768);
                                    }
                                }
                            }
                            else
                            {
                                for (int xx = 0; xx < 32; xx++)
                                {
                                    if (commandresult == true)
                                    {
                                        commandresult =await SendBootFlashEraseAsync(baseaddress + xx * 32768);
                                    }
                                }

                            }
                            // Start at the last full kilobyte and write downwards, e.g. size 3072
                            // gives offsets 2048, 1024, 0; either image was lengthened above so
                            // that its last bytes fall in a full kilobyte.
                            indexaddress = (firmwaresize / 1024); indexaddress *= 1024; indexaddress -= 1024;
                            if (commandresult)
                            {
                                status = EStatusProgram.spProgram;
                            }
                            else { status = EStatusProgram.spError; }
                            break;
                        case EStatusProgram.spProgram:
                            // Counts each pass through this state for the progress bar, including
                            // the last pass that moves to spFree.
                            progress = progress + 1;
                            if (indexaddress >= 0)
                            {
                                byte[] buff = new byte[1024];
                                Buffer.BlockCopy(firmware,  indexaddress, buff, 0, 1024);
                                commandresult = await SendBootFlashDownLoadAsync(baseaddress +  indexaddress, buff);
                                // A failed block is sent once more. If the retry also fails, the
                                // state becomes spError, but the offset still moves down first.
                                if (!commandresult)
                                {
                                    commandresult = await SendBootFlashDownLoadAsync(baseaddress + indexaddress, buff);
                                    if (!commandresult)
                                    {
                                        status = EStatusProgram.spError;
                                    }
                                }
                                indexaddress -= 1024;
                            }
                            else
                            {
                                // Reached once offset 0 has been written, since the offset then
                                // drops to -1024.
                                status = EStatusProgram.spFree;
                            }
                            break;
                        case EStatusProgram.spFree:
                            // The reply to the jump becomes the final commandresult, so a failed
                            // jump makes the update return false.
                            commandresult =await SendBootFlashJumpToOpenXCAsync();
                            status = EStatusProgram.spEnd;
                            break;
                        case EStatusProgram.spError:
                            OnProgressHandler?.Invoke(true, TYPEMESSAGE_ERR, $"programming error:", "", 0);
                            // commandresult is false on reaching here, so the method returns
                            // false.
                            status = EStatusProgram.spEnd;
                            break;
                        default:
                            break;
                    }
                    
                }while ((status != EStatusProgram.spEnd)&&(!forceStopped));
                // A stop request ends the loop between steps without sending the jump command, and
                // is cleared so the next run starts clean; a run that did not reach the end reports
                // false.
                forceStopped = false;

                return commandresult && status == EStatusProgram.spEnd;
            }
            catch (Exception ex)
            {
                // Any exception in the sequence, including non-cast failures from the interface,
                // is reported with its full text as the error and ends the update with false.
                OnProgressHandler?.Invoke(true, TYPEMESSAGE_ERR, $"programming error:", ex.ToString(), 0);
                return false;
            }
            
            
        }
        #endregion
    }
}
