/*
 * An X/Y pair of doubles, used as one point of a Subfield map.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Models
{
    public class Point
	{
		public double X { get; set; }
		public double Y { get; set; }
	}
}
