/*
 * A closed Min..Max span with the text that Subfield shows for values inside it.
 */
using System;

namespace Lanromex.Jalrenor.Comms.Domain.Models
{
    public class Range
	{
		public double Min { get; set; }
		public double Max { get; set; }
		public string Value { get; set; }
	}
}
