using Lanromex.Jalrenor.Comms.Domain.Models;

namespace Lanromex.DiagNow.Maui.Data.Models
{
    /// <summary>
    /// One tool of the toolbox: the application it is in the vehicle's tool manifest, its title,
    /// and the class that runs it (new X(information).Run()).
    /// </summary>
    public class ToolInformation
    {
        public ToolInformation(string applicationId, string title, string toolClass)
        {
            ApplicationId = applicationId;
            Title = title;
            ToolClass = toolClass;
        }

        public string ApplicationId { get; }

        public string Title { get; }

        /// <summary>
        /// The full name of the tool's class.
        /// </summary>
        public string ToolClass { get; }

        /// <summary>
        /// True when a vehicle is loaded and its tool manifest (App.appPackagingResponse) lists this
        /// tool's application.
        /// </summary>
        public bool SupportedOnActiveVehicle()
        {
            return VirtualNetwork.Instance?.VehicleInformation != null
                && App.appPackagingResponse?.ApplicationList?.Any(a => a.applicationID == ApplicationId) == true;
        }
    }
}
