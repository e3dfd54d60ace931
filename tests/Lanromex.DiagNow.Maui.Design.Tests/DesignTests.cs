/*
 * Builds one headless application that loads the design library's merged style dictionary, then
 * checks the library's controls against it: theme colour pairs, the page extensions that push and
 * pop modals, the input's helper and error text, loading buttons, modal layouts and the horizontal
 * selector. Each test reads the shared App in the constructor, so CreateApp runs before any test
 * body and installs an inline dispatcher and a main-thread hook first. Modals are never put in a
 * window, so Appear calls their OnAppearing by reflection to build their content.
 */
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Design.Components.Notifications;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using System.Reflection;
using Xunit;

namespace Lanromex.DiagNow.Maui.Design.Tests;

/// <summary>
/// All tests share one App instance and change its UserAppTheme in place, so a test that switches
/// the theme must leave it in Light for the rest.
/// </summary>
public class DesignTests
{
    // The app merges the library's styles by this path (006 App.xaml); Application.Current is shared.
    static readonly Application App = CreateApp();

    // Each test reads it first, so it is made before whichever test runs first.
    public DesignTests() => _ = App;

    /// <summary>
    /// The dispatcher provider and the main-thread hook are set before the Application is
    /// constructed, so the Application, the styles it loads and every control made later dispatch
    /// through them.
    /// </summary>
    static Application CreateApp()
    {
        // InlineDispatcher is both provider and dispatcher: every thread that asks gets the same
        // instance, and it runs work inline.
        DispatcherProvider.SetCurrent(new InlineDispatcher());
        // The main thread is whichever thread asks: work sent to it runs at once.
        typeof(MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.NonPublic)
            .Invoke(null, [(Func<bool>)(() => true), (Action<Action>)(action => action())]);
        // LoadFromXaml parses the markup into the new Application, whose resources merge
        // Styles.xaml from the design assembly by its Source path; the colour keys and implicit
        // styles in it then apply to the controls the tests create.
        return new Application().LoadFromXaml(
            "<Application xmlns=\"http://schemas.microsoft.com/dotnet/2021/maui\"><Application.Resources><ResourceDictionary>" +
            "<ResourceDictionary.MergedDictionaries><ResourceDictionary Source=\"Resources/Styles/Styles.xaml;assembly=Lanromex.DiagNow.Maui.Design\" />" +
            "</ResourceDictionary.MergedDictionaries></ResourceDictionary></Application.Resources></Application>");
    }

    [Fact]
    public void ThemeColourKeysResolveInLightAndDark()
    {
        // Each key must exist both plain and with a _Dark suffix, and the two colours must differ,
        // so a dark entry copied from its light one fails here.
        foreach (var key in new[] { "Surface", "SurfaceHighlight", "PrimaryBlue", "PrimaryInfo", "Divider", "Surface80", "Success", "WarningText", "Error" })
        {
            Assert.IsType<Color>(App.GetResource<Color>(key));
            Assert.NotEqual(App.GetResource<Color>(key), App.GetResource<Color>(key + "_Dark"));
        }
        // A newly made Body1 takes its text colour from the current theme: PrimaryInfo_Dark under
        // Dark and PrimaryInfo under Light, which also leaves the shared App in Light.
        App.UserAppTheme = AppTheme.Dark;
        Assert.Equal(App.GetResource<Color>("PrimaryInfo_Dark"), new Body1().TextColor);
        App.UserAppTheme = AppTheme.Light;
        Assert.Equal(App.GetResource<Color>("PrimaryInfo"), new Body1().TextColor);
    }

    [Fact]
    public async Task PageExtensionsPushAndPopTheirModals()
    {
        // The page is in no window; the modals land on its own Navigation.ModalStack.
        var page = new ContentPage();
        await page.DisplayErrorModal("Vehicle", "Not loaded", "OK");
        Assert.IsType<Modal>(Assert.Single(page.Navigation.ModalStack));
        // The loader goes on top of the error modal, so the last entry is checked rather than a
        // single one.
        await page.DisplayLoadingModal("Reading", "VIN", "Cancel", "Cancelling", new CancellationTokenSource());
        Assert.IsType<LoaderModal>(page.Navigation.ModalStack[^1]);
        // RemoveLoadingModal pops only the loader; the error modal beneath stays as the one entry.
        await page.RemoveLoadingModal();
        Assert.IsType<Modal>(Assert.Single(page.Navigation.ModalStack));
    }

    [Fact]
    public void InputShowsItsError()
    {
        var input = new StandardInput { HelperText = "17 characters", ErrorText = "Invalid VIN" };
        // Helper and error text are Body2 labels in grid row 2; exactly one of them may be
        // visible, so Assert.Single fails if both or neither show.
        Body2 Shown() => Assert.Single(input.Children.OfType<Body2>(), l => l.IsVisible && Grid.GetRow(l) == 2);
        Assert.Equal("17 characters", Shown().Text);
        // Switching InputType to Error swaps the visible label from the helper text to the error
        // text.
        input.InputType = InputType.Error;
        Assert.Equal("Invalid VIN", Shown().Text);
        // Text set on StandardInput is passed on to its inner Input control.
        input.Text = "WVW";
        Assert.Equal("WVW", input.Children.OfType<Input>().Single().Text);
    }

    [Fact]
    public void LoadingButtonsSwitchState()
    {
        // dynamic binds Loading, Children and CommandParameter at run time on each button type, so
        // one loop covers both.
        foreach (dynamic button in new Layout[] { new PrimaryLoadingIconButton { Size = ButtonSize.Large }, new SecondaryLoadingIconButton { Size = ButtonSize.Large } })
        {
            button.Loading = true;
            // While loading, the second child is a GraphicsView 64 wide for the Large size.
            Assert.Equal(64, Assert.IsType<GraphicsView>(button.Children[1]).WidthRequest);
            button.Loading = false;
            // When loading ends, only the image button is left as a child.
            Assert.IsAssignableFrom<ImageButton>(Assert.Single((IEnumerable<IView>)button.Children));
            var changed = new List<string>();
            ((Layout)button).PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            button.CommandParameter = "VIN";
            Assert.Equal(["CommandParameter"], changed);
        }
    }

    // What the window does when a page comes on top; here the page is in no window.
    static void Appear(Page page) => typeof(Page).GetMethod("OnAppearing", BindingFlags.Instance | BindingFlags.NonPublic, Type.EmptyTypes).Invoke(page, null);

    [Fact]
    public void FunctionModalPlacesEachSoftkeyBesideItsPair()
    {
        var modal = new FunctionModal("Keys", "Pick one", buttonOne: "One", buttonTwo: "Two");
        Appear(modal);
        var softkeys = modal.GetVisualTreeDescendants().OfType<SecondaryButton>().ToList();
        // Both softkeys are expected in one Grid, taken from the first softkey's parent.
        var layout = (Grid)softkeys[0].Parent;
        Assert.All(softkeys, softkey => Assert.True(layout.ColumnDefinitions[Grid.GetColumn(softkey)].Width.IsStar));
        Assert.Equal(Grid.GetRow(softkeys[0]), Grid.GetRow(softkeys[1]));
        // Star columns share the width, and the same row with adjacent columns puts the second
        // softkey directly after the first.
        Assert.Equal(Grid.GetColumn(softkeys[0]) + 1, Grid.GetColumn(softkeys[1]));
    }

    [Fact]
    public async Task ProgressBarModalDrawsOnceAndFillsToItsProgress()
    {
        var modal = new ProgressBarModal(0, "Flashing", 300, "OK", cancellationToken: new CancellationTokenSource());
        Appear(modal);
        // One Title3 means the content was built once.
        Assert.Single(modal.GetVisualTreeDescendants().OfType<Title3>());
        var bar = Assert.Single(modal.GetVisualTreeDescendants().OfType<ProgressBarLoader>());
        modal.Progress = 0.5f;
        // The bar reaches the modal's Progress asynchronously, so the loop polls every 100 ms for
        // up to 50 rounds, about 5 s, and stops early at 0.5; the assert then fails if it never
        // got there.
        for (int i = 0; i < 50 && bar.Progress < 0.5f; i++)
            await Task.Delay(100);
        Assert.Equal(0.5f, bar.Progress);
    }

    [Fact]
    public void ModalsShownAgainShowTheirContentOnce()
    {
        foreach (var modal in new Page[] { new Modal("Vehicle", "Not loaded"), new LoaderModal("Reading", "VIN", cancel: "Cancel", cancellationToken: new CancellationTokenSource()) })
        {
            Appear(modal);
            // Appearing twice is a modal shown again; content added on each OnAppearing would
            // leave two Title3 titles.
            Appear(modal);
            Assert.Single(modal.GetVisualTreeDescendants().OfType<Title3>());
        }
    }

    [Fact]
    public void HorizontalSelectorShowsAssignedOptionsAndSelectsAnyIndex()
    {
        // SelectedIndex is set before any options exist, so the selector must keep the index and
        // apply it when Options are assigned.
        var selector = new HorizontalSelector { SelectedIndex = 1 };
        selector.Options = [new Option(), new Option()];
        Assert.Equal(3, ((Grid)selector.Content).Count);
        Assert.True(selector.Options[1].Selected);
        // After RemoveAt(1) the selected option is gone; setting index 0 must still mark the
        // remaining one as selected.
        selector.Options.RemoveAt(1);
        selector.SelectedIndex = 0;
        Assert.True(selector.Options[0].Selected);
    }

    // Stands in for the platform's UI dispatcher: runs each action at once on the calling thread.
    class InlineDispatcher : IDispatcher, IDispatcherProvider
    {
        /// <summary>
        /// With IsDispatchRequired false, callers that check it run their work on the current
        /// thread.
        /// </summary>
        public bool IsDispatchRequired => false;
        public bool Dispatch(Action action) { action(); return true; }
        /// <summary>
        /// The delay is ignored: the action runs at once.
        /// </summary>
        public bool DispatchDelayed(TimeSpan delay, Action action) { action(); return true; }
        public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
        public IDispatcher GetForCurrentThread() => this;
    }
}
