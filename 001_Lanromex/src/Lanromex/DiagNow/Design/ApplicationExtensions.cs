/*
 * Reads a typed value from the application's resources; a missing key yields null.
 */
namespace Lanromex.DiagNow.Design;

public static class ApplicationExtensions
{
    public static T? GetResource<T>(this Microsoft.Maui.Controls.Application app, string key)
    {
        app.Resources.TryGetValue(key, out var resource);
        return (T?)resource;
    }
}
