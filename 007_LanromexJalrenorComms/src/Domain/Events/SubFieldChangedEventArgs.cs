/*
 * Property change arguments for a sub-field, adding nothing beyond the property name.
 */
using System.ComponentModel;

namespace Lanromex.Jalrenor.Comms.Domain.Events
{
    public class SubFieldChangedEventArgs : PropertyChangedEventArgs
    {
        public SubFieldChangedEventArgs(string propertyName) : base(propertyName)
        {
        }
    }
}
