/*
 * Finds an element's position by adding its X and Y to those of each VisualElement ancestor,
 * stopping at the first parent of another type; X 10 inside a layout at X 20 gives 30.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Lanromex.DiagNow.Design.Extensions;

public static class VisualElementExtensions
{
    public static Point GetLocationInWindow(this VisualElement element)
    {
        double x = element.X;
        double y = element.Y;
        var ascendant = element.Parent as VisualElement;

        while(ascendant is not null)
        {
            x += ascendant.X;
            y += ascendant.Y;

            ascendant = ascendant.Parent is VisualElement parent ? parent : null;
        }

        return new Point(x, y);
    }
}
