namespace Lanromex.DiagNow.Maui.ViewModels
{
    /// <summary>
    /// The context a VehicleIdPage may be made with before its own view model replaces it.
    /// </summary>
    public class MainViewModel : BaseViewModel
    {
    }
}
