/*
 * A BoxView subclass that adds no members beyond an empty constructor.
 */
namespace Lanromex.DiagNow.Design
{
    public class PrimaryDivider : BoxView
    {
        public PrimaryDivider()
        {
        }
    }
}
