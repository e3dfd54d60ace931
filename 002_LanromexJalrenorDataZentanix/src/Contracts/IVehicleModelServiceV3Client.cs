/*
 * Declares an awaited vehicle model submission and a synchronous XML post to a URL that returns
 * text.
 */
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
    public interface IVehicleModelServiceV3Client
    {
        Task GetSubmitVehicleModelResponse();
        string postXMLData(string destinationUrl, string requestXml);
    }
}
