namespace Lanromex.DiagNow.Maui.Data.Models
{
    /// <summary>
    /// The texts shown when the app asks for a platform permission; only Android asks.
    /// </summary>
    public class PermissionTextsModel
    {
    }
}
