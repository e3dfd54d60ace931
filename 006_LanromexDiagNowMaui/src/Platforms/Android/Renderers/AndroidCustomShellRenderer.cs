/*
 * Customizes the Android Shell toolbar through the MAUI compatibility ShellRenderer. The renderer
 * overrides two factory methods so that Shell builds custom trackers. The appearance tracker
 * clears the navigation icon and the content insets after the default styling is applied. The
 * toolbar tracker checks the current page against seven page types before passing title view
 * handling to the default code.
 */
using Android.Content;
using AndroidX.AppCompat.Widget;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Controls.Platform.Compatibility;
using Lanromex.DiagNow.Maui.Apps.Datalogger;
using Lanromex.DiagNow.Maui.Apps.NetworkMonitor;
using Lanromex.DiagNow.Maui.Apps.SelfTest;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Lanromex.DiagNow.Maui.Platforms.Android.Renderers;

public class AndroidCustomShellRenderer : ShellRenderer
{
    /// <summary>
    /// Kept so that a DrawerLayout can be built later, when Shell asks for a toolbar tracker.
    /// </summary>
    readonly Context localcontext;

    public AndroidCustomShellRenderer(Context context) : base(context)
    {
        this.localcontext = context;
    }

    protected override IShellToolbarAppearanceTracker CreateToolbarAppearanceTracker()
    {
        return new CustomShellToolbarAppearanceTracker(this);
    }

    protected override IShellToolbarTracker CreateTrackerForToolbar(Toolbar toolbar)
    {
        // A new DrawerLayout is made from the stored context on each call and handed to the
        // tracker.
        return new CustomToolBarTracker(this, toolbar, new AndroidX.DrawerLayout.Widget.DrawerLayout(this.localcontext));
    }
}

internal class CustomShellToolbarAppearanceTracker : ShellToolbarAppearanceTracker
{
    public CustomShellToolbarAppearanceTracker(IShellContext shellContext) : base(shellContext)
    {
    }

    public override void SetAppearance(Toolbar toolbar, IShellToolbarTracker toolbarTracker, ShellAppearance appearance)
    {
        // Base styling runs first, so the null icon and zero insets set after it are not replaced
        // by the defaults.
        base.SetAppearance(toolbar, toolbarTracker, appearance);
        toolbar.NavigationIcon = null;
        // Zero start and end insets let the title content reach the toolbar edges.
        toolbar.SetContentInsetsAbsolute(0, 0);
    }
}

public class CustomToolBarTracker : ShellToolbarTracker
{
    public CustomToolBarTracker(IShellContext shellContext, Toolbar toolbar, AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout) :
        base(shellContext, toolbar, drawerLayout)
    {
    }

    protected override void UpdateTitleView(
        global::Android.Content.Context context,
        Toolbar toolbar,
        Microsoft.Maui.Controls.View titleView)
    {
        if (Shell.Current.CurrentPage is ContinuousMemoryResultsPage ||
        Shell.Current.CurrentPage is OnDemandResultsPage ||
        Shell.Current.CurrentPage is LiveDisplayPage ||
        Shell.Current.CurrentPage is ParameterSelectionPage ||
        Shell.Current.CurrentPage is DataLoggerMainPage ||
        Shell.Current.CurrentPage is SelfTestMainPage ||
        Shell.Current.CurrentPage is NetworkMonitorMainPage)
        {
            _ = Shell.GetTitleView(Shell.Current.CurrentPage);
        }

        // Runs for every page, whether or not it matched the type checks above.
        base.UpdateTitleView(context, toolbar, titleView);
    }
}
