using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Comms.Domain.Contracts;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Events;

namespace Lanromex.Jalrenor.Comms.Domain.Models
{
    /// <summary>
    /// A data identifier of a module. A positive reply to its read (service 0x22 with this id, from
    /// the module's address plus 8) is decoded by each of its subfields.
    /// </summary>
    public class DataIdentifier : IDataIdentifier
    {
        public Module Module { get; set; }
        public string Name { get; set; }
        public string SimpleName { get; set; }
        public int Id { get; set; }
        public Specification Specification { get; set; }
        public DidType DidType { get; set; }
        public List<ISubField> SubFields { get; set; } = new List<ISubField>();
        public bool IsSupported { get; set; }
        public VehicleMessage LatestResponse { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsMatch(VehicleMessage response)
        {
            return Module.IsMatch(response) && response.Mode == (int)Service.Read && response.Pid == Id;
        }

        /// <summary>
        /// Only a positive reply to this identifier is taken; it marks the identifier supported.
        /// </summary>
        public bool TrySetCurrentValue(VehicleMessage response)
        {
            if (response.NegativeResponseCode != NegativeResponseCode.Success || !IsMatch(response))
                return false;

            LatestResponse = response;
            IsSupported = true;
            foreach (var field in SubFields)
                field.TrySetCurrentValue(response);

            PropertyChanged?.Invoke(this, new DataIdentifierChangedEventArgs(Id, nameof(LatestResponse)));
            return true;
        }

        public string Read() => Task.Run(async () => await ReadAsync()).Result;

        /// <summary>
        /// Reads the identifier from its module. Gives each subfield's value with its units, or
        /// the negative response code, which also marks the identifier unsupported.
        /// </summary>
        public async Task<string> ReadAsync()
        {
            var response = await Module.ReadDataIdentifierAsync(this);
            if (!TrySetCurrentValue(response))
            {
                IsSupported = false;
                return response.NegativeResponseCode.ToString();
            }

            return string.Join(", ", SubFields.Select(f => $"{f.CurrentStringValue} {f.Units}".Trim()));
        }
    }
}
