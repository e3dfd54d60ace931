/*
 * Property change arguments that also carry a timestamped data point for an identifier. The
 * timestamp is local DateTime.Now taken at construction. With the shorter constructor, Value stays
 * 0.
 */
using System;
using System.ComponentModel;

namespace Lanromex.Jalrenor.Comms.Domain.Events
{
    public class DataIdentifierChangedEventArgs : PropertyChangedEventArgs
    {
        public DataPoint Point { get; private set; }
        /// <summary>
        /// Value is left at its default 0.
        /// </summary>
        public DataIdentifierChangedEventArgs(int id, string propertyName) : base(propertyName)
        {
            Point = new DataPoint { Id = id, TimeStamp = DateTime.Now };
        }

        public DataIdentifierChangedEventArgs(int id, string propertyName, double value) : base(propertyName)
        {
            Point = new DataPoint { Id = id, TimeStamp = DateTime.Now, Value = value };
        }


        public class DataPoint
        {
            public int Id { get; set; }
            public DateTime TimeStamp { get; set; }
            public double Value { get; set; }
        }
    }
}
