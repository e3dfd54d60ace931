/*
 * Returns a view's or page's BindingContext cast to the requested type, or that type's default
 * when no context is set.
 */
namespace Lanromex.DiagNow.Maui
{
    public static class ViewModelExtensions
    {
        public static T? GetViewModel<T>(this View view)
        {
            if (view.BindingContext != null)
            {
                // A context of another type throws InvalidCastException rather than returning
                // default.
                return (T?)view.BindingContext;
            }
            return default;
        }
        public static T? GetViewModel<T>(this Page view)
        {
            if (view.BindingContext != null)
            {
                return (T?)view.BindingContext;
            }
            return default;
        }
    }
}
