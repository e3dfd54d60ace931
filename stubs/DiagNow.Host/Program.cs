// Stand-in for the platform host that starts the app on a phone or a desktop: a console program.
// It installs the platform's part (HostPlatform), starts the stand-in web services (ZentanixServer)
// on 127.0.0.1 and points the app's service addresses at them, lays the base data where a download
// would, starts the app (MauiProgram.CreateMauiApp, its window, OnStart), then shows the page on
// top as text with its elements numbered and takes the user's commands, typed or piped:
//   tap N | type N TEXT | pick N [K] | back | link URL | wait [S] | show | quit
using System.Collections;
using System.Reflection;
using System.Windows.Input;
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui;
using Lanromex.DiagNow.Maui.Views;

namespace DiagNow.Host;

public static class Program
{
    private static readonly object Gate = new();
    private static TaskCompletionSource<string> _question;
    private static string _questionText;
    private static List<(string Text, Element Element, Func<string, Task> Act)> _elements = new();

    public static async Task<int> Main(string[] args)
    {
        var appData = Environment.GetEnvironmentVariable("DIAGNOW_HOME")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DiagNow.Host");
        if (args.Contains("--fresh") && Directory.Exists(appData))
            Directory.Delete(appData, true);
        var echo = Console.IsInputRedirected;

        HostPlatform.Install(appData);
        HostPlatform.Ask = question =>
        {
            lock (Gate)
            {
                _questionText = question;
                _question = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
                return _question.Task;
            }
        };
        var server = await ServiceHost.StartAsync();
        Console.WriteLine($"[host] services on {server}; app data in {appData}");

        await HostPlatform.Ui.RunAsync(HostPlatform.StartApp);
        await SettleAsync(echo);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (echo)
                Console.WriteLine("> " + line);
            TaskCompletionSource<string> question;
            lock (Gate)
            {
                question = _question;
                _question = null;
            }
            if (question != null)
            {
                question.SetResult(line);
            }
            else
            {
                var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    continue;
                if (parts[0] == "quit")
                    break;
                try
                {
                    await HostPlatform.Ui.RunAsync(() => RunCommand(parts));
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"[host] {ex.Message}");
                }
            }
            await SettleAsync(echo);
        }
        return 0;
    }

    /// <summary>
    /// Waits until the app has settled (nothing queued, no async handler running) or asks a
    /// question, then shows the question or the page.
    /// </summary>
    private static async Task SettleAsync(bool echo)
    {
        var deadline = DateTime.UtcNow.AddSeconds(60);
        var idle = 0;
        while (DateTime.UtcNow < deadline)
        {
            await HostPlatform.Ui.RunAsync(HostPlatform.Tick);
            lock (Gate)
                if (_question != null)
                {
                    Console.WriteLine(_questionText);
                    return;
                }
            idle = HostPlatform.Ui.IsIdle ? idle + 1 : 0;
            if (idle >= 5)
                break;
            await Task.Delay(50);
        }
        Console.WriteLine(await HostPlatform.Ui.RunAsync(Render));
    }

    private static Task RunCommand(string[] parts)
    {
        int.TryParse(parts.ElementAtOrDefault(1), out var n);
        var element = n >= 1 && n <= _elements.Count ? _elements[n - 1] : default;
        switch (parts[0])
        {
            case "show":
                return Task.CompletedTask;
            case "wait":
                // For work the app runs off its main thread (an app link's), which the host cannot see.
                return Task.Delay(TimeSpan.FromSeconds(n > 0 ? n : 2));
            case "back":
                var navigation = Shell.Current.Navigation;
                // Unlike the back button on a device, this pops or navigates directly, so no
                // page's OnBackButtonPressed override is consulted and none can cancel the step.
                return navigation.ModalStack.Count > 0 ? navigation.PopModalAsync() : Shell.Current.GoToAsync("..");
            case "link":
                ((App)Application.Current).HandleAppUriRequest(new Uri(parts[1]));
                return Task.CompletedTask;
            case "type" when element.Element is not (InputView or StandardInput):
                Console.WriteLine($"[host] {n} is not an entry");
                return Task.CompletedTask;
            case "tap" or "type" or "pick" when element.Act != null:
                return element.Act(parts[0] == "tap" ? null : parts.ElementAtOrDefault(2) ?? "");
            default:
                Console.WriteLine("[host] commands: tap N | type N TEXT | pick N [K] | back | link URL | wait [S] | show | quit");
                return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The page on top as text: its title, then each element in order; those a user can use are
    /// numbered. On the shell's pages the tabs and the footer come first.
    /// </summary>
    private static string Render()
    {
        _elements = new();
        var lines = new List<string>();
        var shell = Shell.Current;
        var modal = shell.Navigation.ModalStack.LastOrDefault();
        var page = modal ?? shell.CurrentPage;
        var title = page != null && Shell.GetTitleView(page) is ITitleView titleView && !string.IsNullOrEmpty(titleView.Title) ? titleView.Title : page?.Title;
        lines.Add($"==== {title}{(modal != null ? " (over the shell)" : "")} ==== [{Application.Current.UserAppTheme} theme]");
        if (modal == null)
        {
            var tabs = shell.Items.Where(i => i.FlyoutItemIsVisible && i is FlyoutItem).ToList();
            lines.Add(string.Join("  ", tabs.Select(tab => Add($"tab {tab.Title}{(tab == shell.CurrentItem ? " *" : "")}", tab,
                _ => shell.GoToAsync("//" + tab.CurrentItem.CurrentItem.Route)))));
            if (shell.FlyoutFooter is View footer)
                Walk(footer, lines, "");
            lines.Add("----");
        }
        if (page != null)
            Walk(page is ContentPage content ? content.Content : page, lines, "");
        return string.Join(Environment.NewLine, lines.Where(l => l.Trim().Length > 0));
    }

    private static string Add(string text, Element element, Func<string, Task> act)
    {
        _elements.Add((text, element, act));
        return $"[{_elements.Count}] {text}";
    }

    private static void Walk(Element element, List<string> lines, string indent)
    {
        if (element == null || element is VisualElement { IsVisible: false })
            return;
        var tap = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
        switch (element)
        {
            case Button button:
                lines.Add(indent + Add($"button \"{button.Text}\"{(button.IsEnabled ? "" : " (disabled)")}", button, _ => Press(button)));
                return;
            case ImageButton imageButton:
                lines.Add(indent + Add($"button ({imageButton.Source}){(imageButton.IsEnabled ? "" : " (disabled)")}", imageButton, _ => Press(imageButton)));
                return;
            case StandardInput input:
                var error = string.IsNullOrEmpty(input.ErrorDescription) ? "" : $"  ERROR {input.ErrorText}: {input.ErrorDescription}";
                // The whole text lands in one assignment, here and for plain entries below, so the
                // app sees one TextChanged rather than one per keystroke, and no Completed event
                // follows as it would after the keyboard's return key.
                lines.Add(indent + Add($"entry {(string.IsNullOrEmpty(input.Title) ? input.Placeholder : input.Title)}: \"{input.Text}\" ({input.Description}){error}", input,
                    text => Set(() => input.Children.OfType<Entry>().First().Text = text))); // typed into its entry, as a user types
                return;
            case Entry entry:
                lines.Add(indent + Add($"entry \"{entry.Text}\" ({entry.Placeholder})", entry, text => Set(() => entry.Text = text)));
                return;
            case Switch toggle:
                lines.Add(indent + Add($"switch {(toggle.IsToggled ? "on" : "off")}", toggle, _ => Set(() => toggle.IsToggled = !toggle.IsToggled)));
                return;
            case CheckBox check:
                lines.Add(indent + Add($"checkbox {(check.IsChecked ? "on" : "off")}", check, _ => Set(() => check.IsChecked = !check.IsChecked)));
                return;
            case Picker picker:
                var options = string.Join(", ", picker.Items.Select((o, i) => $"{i + 1} {o}"));
                lines.Add(indent + Add($"picker \"{picker.SelectedItem}\" (pick N K: {options})", picker,
                    k => Set(() => picker.SelectedIndex = int.TryParse(k, out var i) ? i - 1 : picker.Items.IndexOf(k))));
                return;
            case CollectionView list:
                foreach (var item in (list.ItemsSource as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>())
                {
                    // Every row is built at once from the template, not as it scrolls into view as
                    // on a device.
                    var row = list.ItemTemplate?.CreateContent() as View;
                    var text = item.ToString();
                    if (row != null)
                    {
                        row.BindingContext = item;
                        var texts = new List<string>();
                        Walk(row, texts, "");
                        text = string.Join(" | ", texts.Select(t => t.Trim()));
                    }
                    // Selecting sets SelectedItem without checking the list's SelectionMode,
                    // whereas on a device a list with SelectionMode None does not select on a tap.
                    lines.Add(indent + Add($"item {text}{(Equals(list.SelectedItem, item) ? " *" : "")}", list, _ => Set(() => list.SelectedItem = item)));
                }
                return;
            case Label label when tap != null || !string.IsNullOrEmpty(label.Text):
                lines.Add(indent + (tap != null ? Add($"\"{label.Text}\"", label, _ => Tap(tap, label)) : label.Text));
                return;
            case Image image when tap != null:
                lines.Add(indent + Add($"{ToolTipProperties.GetText(image) ?? image.Source?.ToString()}", image, _ => Tap(tap, image)));
                return;
        }
        if (element is SecondaryLoadingIconButton or PrimaryLoadingIconButton)
        {
            // The design library's icon buttons with a spinner: their command runs on a tap.
            var command = (BindableProperty)element.GetType().GetField("CommandProperty").GetValue(null);
            var loading = (bool)element.GetValue((BindableProperty)element.GetType().GetField("LoadingProperty").GetValue(null));
            lines.Add(indent + Add($"button ({element.StyleId}){(loading ? " (busy)" : "")}", element,
                _ => Set(() => (element.GetValue(command) as ICommand)?.Execute(null))));
            return;
        }
        foreach (var child in ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>())
            Walk(child, lines, indent);
    }

    private static Task Press(IButton button)
    {
        // Only Clicked is raised here, not the Pressed and Released that a touch on a device
        // raises first.
        button.Clicked();
        return Task.CompletedTask;
    }

    private static Task Tap(TapGestureRecognizer tap, View view)
    {
        typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Invoke(tap, new object[] { view, null });
        return Task.CompletedTask;
    }

    private static Task Set(Action change)
    {
        change();
        return Task.CompletedTask;
    }
}
