/*
 * A text span that opens its Url in the browser with the chosen LaunchMode when tapped, and shows
 * that Url as a tooltip, which is updated on the main thread each time Url is set.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace Lanromex.DiagNow.Design;

public class Hyperlink : Span
{
    private string _url;

#nullable enable
    public string Url
    {
        get => _url;
        set
        {
            _url = value;
            MainThread.BeginInvokeOnMainThread(() => ToolTipProperties.SetText(this, _url));
        }
    }
#nullable disable

    public BrowserLaunchMode LaunchMode { get; set; }

    public Hyperlink()
	{
        var tap = new TapGestureRecognizer();
        tap.Tapped += (s, e) =>
        {
            _ = Browser.Default.OpenAsync(new Uri(Url), LaunchMode);
        };
        GestureRecognizers.Add(tap);
	}
}
