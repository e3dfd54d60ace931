/*
 * Picks a module's status colour from the app resources: the divider colour if it isn't
 * responding, the warning colour if it has trouble codes, otherwise the success colour.
 */
using Lanromex.DiagNow.Design;
using Lanromex.Jalrenor.Comms.Domain.Models;

namespace Lanromex.DiagNow.Maui.Extensions;

public static class ModuleExtensions
{    
    public static Color Color(this Module module)
    {
        // This check runs first, so a non-responding module shows the divider colour even when it
        // has trouble codes.
        if (module.IsResponding is false)
        {
            // Any theme other than Light, including Unspecified, takes the _Dark resource.
            return Application.Current.UserAppTheme != AppTheme.Light 
                ? Application.Current.GetResource<Color>("Divider_Dark") 
                : Application.Current.GetResource<Color>("Divider");
        }
        
        if (module.HasTroubleCodes)
        {
            return Application.Current.UserAppTheme != AppTheme.Light
                       ? Application.Current.GetResource<Color>("WarningText_Dark")
                       : Application.Current.GetResource<Color>("WarningText");
        }
        
        
        return Application.Current.UserAppTheme != AppTheme.Light
        ? Application.Current.GetResource<Color>("Success_Dark") 
        : Application.Current.GetResource<Color>("Success");
    }
}
