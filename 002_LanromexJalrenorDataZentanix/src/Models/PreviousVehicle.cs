/*
 * Mutable holder pairing a VehicleNetwork record with a flag, an id, a byte array and an update
 * time; each property reads and writes its field unchecked.
 */
using System;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    public class PreviousVehicle
    {
        private bool _flashInProgress;
        private string _vcmId;
        private byte[] _pcmPartNumber;
        public VehicleNetwork Vehicle { get; set; }
        public bool FlashInProgress
        {
            get { return _flashInProgress; }
            set { _flashInProgress = value; }
        }
        public string VcmId
        {
            get { return _vcmId; }
            set { _vcmId = value; }
        }
        public byte[] PcmPartNumber
        {
            // The array is stored and returned by reference, so changing its bytes changes the
            // held value.
            get { return _pcmPartNumber; }
            set { _pcmPartNumber = value; }
        }
        private DateTime _updatedTime;
        public DateTime UpdatedTime
        {
            get { return _updatedTime; }
            set { _updatedTime = value; }
        }

    }
}
