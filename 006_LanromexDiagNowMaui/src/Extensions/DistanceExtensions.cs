namespace Lanromex.DiagNow.Maui.Extensions;

/// <summary>
/// Distances between the units the user may choose (UserSettings.Distance).
/// </summary>
public static class DistanceExtensions
{
    private const double KilometersPerMile = 1.609344;

    public static double KilometersToMiles(this double kilometers) => kilometers / KilometersPerMile;

    public static double MilesToKilometers(this double miles) => miles * KilometersPerMile;
}
