/*
 * Registers the design system's eight font files with the MAUI app builder, each under an alias
 * that styles and controls name as their FontFamily instead of the file name.
 */
using Microsoft.Maui;
using Microsoft.Maui.Hosting;

namespace Lanromex.DiagNow.Design;

public static class AppBuilderExtensions
{
    /// <summary>
    /// Returns the builder from ConfigureFonts so the call can be chained with other startup
    /// configuration.
    /// </summary>
    public static MauiAppBuilder UseLanromexDesignSystem(this MauiAppBuilder builder)
    {
        return builder.ConfigureFonts(fonts =>
        {
            // Each alias must match the FontFamily strings used elsewhere; renaming one here
            // leaves those references without their font.
            fonts.AddFont("Lanromex_Antenna_Bold.ttf", "LanromexAntennaBold");
            fonts.AddFont("Lanromex_Antenna_Medium.ttf", "LanromexAntennaMedium");
            fonts.AddFont("Lanromex_Antenna_Regular.ttf", "LanromexAntennaRegular");
            fonts.AddFont("Lanromex_Antenna_Cond_Bold.ttf", "LanromexAntennaCondBold");
            fonts.AddFont("Lanromex_Antenna_Cond_Medium.ttf", "LanromexAntennaCondMedium");
            fonts.AddFont("Lanromex_Antenna_Cond_Regular.ttf", "LanromexAntennaCondRegular");
            fonts.AddFont("Lanromex_Antenna_Light.ttf", "LanromexAntennaLight");
            fonts.AddFont("Lanromex_Antenna_Light_Italic.ttf", "LanromexAntennaLightItalic");
        });
    }
}
