/*
 * Holds a filter reply's success flag and the filter's numeric id, which is 0 when omitted.
 */
namespace Lanromex.Jalrenor.Comms.OpenXC.Models
{
    public class FilterResponse
    {
        public FilterResponse(bool status, int filterId = 0)
        {
            Status = status;
            FilterID = filterId;
        }

        public bool Status { get; set; }

        public int FilterID { get; set; }
    }
}
