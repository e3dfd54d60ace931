using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Design.Components.Notifications;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Xunit;

namespace Lanromex.DiagNow.Maui.Design.Tests;

public class DesignTests
{
    // The app merges the library's styles by this path (006 App.xaml); Application.Current is shared.
    static readonly Application App = CreateApp();

    static Application CreateApp()
    {
        DispatcherProvider.SetCurrent(new InlineDispatcher());
        return new Application().LoadFromXaml(
            "<Application xmlns=\"http://schemas.microsoft.com/dotnet/2021/maui\"><Application.Resources><ResourceDictionary>" +
            "<ResourceDictionary.MergedDictionaries><ResourceDictionary Source=\"Resources/Styles/Styles.xaml;assembly=Lanromex.DiagNow.Maui.Design\" />" +
            "</ResourceDictionary.MergedDictionaries></ResourceDictionary></Application.Resources></Application>");
    }

    [Fact]
    public void ThemeColourKeysResolveInLightAndDark()
    {
        foreach (var key in new[] { "Surface", "SurfaceHighlight", "PrimaryBlue", "PrimaryInfo", "Divider", "Surface80", "Success", "WarningText", "Error" })
        {
            Assert.IsType<Color>(App.GetResource<Color>(key));
            Assert.NotEqual(App.GetResource<Color>(key), App.GetResource<Color>(key + "_Dark"));
        }
        App.UserAppTheme = AppTheme.Dark;
        Assert.Equal(App.GetResource<Color>("PrimaryInfo_Dark"), new Body1().TextColor);
        App.UserAppTheme = AppTheme.Light;
        Assert.Equal(App.GetResource<Color>("PrimaryInfo"), new Body1().TextColor);
    }

    [Fact]
    public async Task PageExtensionsPushAndPopTheirModals()
    {
        var page = new ContentPage();
        await page.DisplayErrorModal("Vehicle", "Not loaded", "OK");
        Assert.IsType<Modal>(Assert.Single(page.Navigation.ModalStack));
        await page.DisplayLoadingModal("Reading", "VIN", "Cancel", "Cancelling", new CancellationTokenSource());
        Assert.IsType<LoaderModal>(page.Navigation.ModalStack[^1]);
        await page.RemoveLoadingModal();
        Assert.IsType<Modal>(Assert.Single(page.Navigation.ModalStack));
    }

    [Fact]
    public void InputShowsItsError()
    {
        var input = new StandardInput { HelperText = "17 characters", ErrorText = "Invalid VIN" };
        Body2 Shown() => Assert.Single(input.Children.OfType<Body2>(), l => l.IsVisible && Grid.GetRow(l) == 2);
        Assert.Equal("17 characters", Shown().Text);
        input.InputType = InputType.Error;
        Assert.Equal("Invalid VIN", Shown().Text);
        input.Text = "WVW";
        Assert.Equal("WVW", input.Children.OfType<Input>().Single().Text);
    }

    [Fact]
    public void LoadingButtonsSwitchState()
    {
        foreach (dynamic button in new Layout[] { new PrimaryLoadingIconButton { Size = ButtonSize.Large }, new SecondaryLoadingIconButton { Size = ButtonSize.Large } })
        {
            button.Loading = true;
            Assert.Equal(64, Assert.IsType<GraphicsView>(button.Children[1]).WidthRequest);
            button.Loading = false;
            Assert.IsAssignableFrom<ImageButton>(Assert.Single((IEnumerable<IView>)button.Children));
            var changed = new List<string>();
            ((Layout)button).PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            button.CommandParameter = "VIN";
            Assert.Equal(["CommandParameter"], changed);
        }
    }

    // Stands in for the platform's UI dispatcher: runs each action at once on the calling thread.
    class InlineDispatcher : IDispatcher, IDispatcherProvider
    {
        public bool IsDispatchRequired => false;
        public bool Dispatch(Action action) { action(); return true; }
        public bool DispatchDelayed(TimeSpan delay, Action action) { action(); return true; }
        public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
        public IDispatcher GetForCurrentThread() => this;
    }
}
