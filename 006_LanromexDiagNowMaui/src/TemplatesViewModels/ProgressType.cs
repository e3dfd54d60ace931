/*
 * Public enum with two progress modes: Automatic and Manual.
 */
namespace Lanromex.DiagNow.Maui.TemplatesViewModels
{
    public enum ProgressType
    {
        Automatic, Manual
    }
}
