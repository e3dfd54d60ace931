/*
 * Formats a MAUI color, whose channels run from 0 to 1, as an #AARRGGBB hex string with alpha
 * first.
 */
namespace Lanromex.DiagNow.Maui
{
    public static class ColorExtensions
    {
        public static string GetHexString(this Microsoft.Maui.Graphics.Color color)
        {
            // The cast truncates, so a channel of 0.5 gives 127.5, then 127, then 7F.
            int red = (int)(color.Red * 255);
            int green = (int)(color.Green * 255);
            int blue = (int)(color.Blue * 255);
            int alpha = (int)(color.Alpha * 255);
            return $"#{alpha:X2}{red:X2}{green:X2}{blue:X2}";
        }
    }
}
