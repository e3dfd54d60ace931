using Lanromex.DiagNow.Design;
using MetroLog;
using Microsoft.Extensions.DependencyInjection;

namespace Lanromex.DiagNow.Maui.Pages;

public partial class VehicleIdPage : ContentPage
{
    /// <summary>
    /// One logger for all instances; the literal name won't follow a class rename.
    /// </summary>
    private static readonly ILogger Log = LoggerFactory.GetLogger("VehicleIdPage");

    // The named buttons that InitializeComponent makes.
    private SecondaryLoadingIconButton ReadVinButton;
    private SecondaryLoadingIconButton ScanVinButton;

    /// <summary>
    /// Makes each row of the previous-VIN list, from VehicleItemTemplate's builder.
    /// </summary>
    private class VehicleTemplateLoader
    {
        public object[] parentValues;
        public object root;

        public object LoadDataTemplate() => CreateVehicleItem();
    }
}
