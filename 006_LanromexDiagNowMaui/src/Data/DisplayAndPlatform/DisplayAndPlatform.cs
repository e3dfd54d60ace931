namespace Lanromex.DiagNow.Maui.Data.DisplayAndPlatform
{
    /// <summary>
    /// The size of the app's display, set by the platform at start (App.Width, App.Height).
    /// </summary>
    public class DisplayAndPlatform
    {
        public double width { get; set; }
        public double height { get; set; }
    }
}
