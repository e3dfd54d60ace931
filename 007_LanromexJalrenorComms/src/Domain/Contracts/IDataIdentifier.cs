/*
 * Describes one readable data item on a module. It carries its sub-fields and its latest response.
 * IsMatch decides whether a response belongs to this item, and TrySetCurrentValue stores the
 * response. Read and ReadAsync fetch the value as text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Models;

namespace Lanromex.Jalrenor.Comms.Domain.Contracts
{
    public interface IDataIdentifier : INotifyPropertyChanged
    {
        Module Module { get; set; }
        string Name { get; set; }
        string SimpleName { get; set; }
        int Id { get; set; }
        Specification Specification { get; set; }
        DidType DidType { get; set; }
        List<ISubField> SubFields { get; set; }
        bool IsSupported { get; set; }
        VehicleMessage LatestResponse { get; }

        /// <summary>
        /// Returns false when the response is not accepted, so callers can try the next identifier.
        /// </summary>
        bool TrySetCurrentValue(VehicleMessage response);

        bool IsMatch(VehicleMessage response);

        string Read();

        Task<string> ReadAsync();

    }
}
