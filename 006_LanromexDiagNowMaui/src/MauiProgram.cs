using Lanromex.DiagNow.Design;

// The app's XAML uses the design library's controls without a prefix; MAUI reads mappings of the
// global xmlns only from the app's own assembly.
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/maui/global", "Lanromex.DiagNow.Design", AssemblyName = "Lanromex.DiagNow.Maui.Design")]

namespace Lanromex.DiagNow.Maui;

public static class MauiProgram
{
    /// <summary>
    /// Builds the app; each platform's entry point calls this and then starts the app it holds.
    /// </summary>
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .UseLanromexDesignSystem();

        return builder.Build();
    }
}
