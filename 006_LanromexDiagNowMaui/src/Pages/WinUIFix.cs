namespace Lanromex.DiagNow.Maui.Pages
{
    /// <summary>
    /// The hidden first shell item that desktop idioms start on; it shows nothing.
    /// </summary>
    public class WinUIFix : ContentPage
    {
    }
}
