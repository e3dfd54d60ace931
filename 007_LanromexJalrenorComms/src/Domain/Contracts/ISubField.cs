/*
 * One field inside a data identifier's response. It is located by least and most significant bit
 * positions. It is scaled with numerator, denominator and offset, bounded by low and high range,
 * and optionally mapped through ranges or points. The latest raw bytes are kept in CurrentValue,
 * alongside numeric and text forms. It raises property change notifications.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Models;

namespace Lanromex.Jalrenor.Comms.Domain.Contracts
{
    public interface ISubField : INotifyPropertyChanged
    {
        /// <summary>
        /// Back-reference to the owning identifier, whose SubFields list should contain this field.
        /// </summary>
        IDataIdentifier DataIdentifier { get; set; }
        string Name { get; set; }
        string SimpleName { get; set; }
        List<Range> Ranges { get; set; }
        List<Point> Maps { get; set; }
        int LeastSigBit { get; set; }
        int MostSigBit { get; set; }
        double Numerator { get; set; }
        double Denominator { get; set; }
        double Offset { get; set; }
        double HighRange { get; set; }
        double LowRange { get; set; }
        string Units { get; set; }
        DisplayType DisplayType { get; set; }
        bool IsEnabledForDatalogger { get; set; }
        DataType DataType { get; set; }
        byte[] CurrentValue { get; set; }
        double CurrentDoubleValue { get; set; }
        string CurrentStringValue { get; set; }

        bool TrySetCurrentValue(VehicleMessage response);
        string Read();
        Task<string> ReadAsync();
    }
}
