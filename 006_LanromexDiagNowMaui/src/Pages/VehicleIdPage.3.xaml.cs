using Lanromex.DiagNow.Maui.Models;
using Lanromex.DiagNow.Maui.Services;
using MetroLog;
using Microsoft.Extensions.DependencyInjection;

namespace Lanromex.DiagNow.Maui.Pages;

public partial class VehicleIdPage : ContentPage
{
    /// <summary>
    /// One logger for all instances; the literal name won't follow a class rename.
    /// </summary>
    private static readonly ILogger Log = LoggerFactory.GetLogger("VehicleIdPage");
}
