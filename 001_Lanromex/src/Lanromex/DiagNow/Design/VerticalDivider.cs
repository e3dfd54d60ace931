/*
 * A BoxView subclass with an empty constructor and no added members.
 */
namespace Lanromex.DiagNow.Design
{
    public class VerticalDivider : BoxView
    {
        public VerticalDivider()
        {
        }
    }
}
