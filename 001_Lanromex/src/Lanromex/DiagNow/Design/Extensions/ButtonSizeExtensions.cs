/*
 * Maps each ButtonSize to a square footprint, since width and height return equal values: Small
 * 40, ExtraLarge 88, and every other size 64.
 */
namespace Lanromex.DiagNow.Design.Extensions;

public static class ButtonSizeExtensions
{
    public static double GetWidth(this ButtonSize size)
    {
        return size switch
        {
            ButtonSize.Small => 40,
            ButtonSize.ExtraLarge => 88,
            _ => 64,
        };
    }

    public static double GetHeight(this ButtonSize size)
    {
        return size switch
        {
            ButtonSize.Small => 40,
            ButtonSize.ExtraLarge => 88,
            _ => 64,
        };
    }
}
