/*
 * Contract for views that expose a Title string that can be read and set.
 */
namespace Lanromex.DiagNow.Maui.Views
{
    public interface ITitleView
    {
        string Title { get; set; }
        
    }
}
