// Stand-in for the MAUI platform (Android, iOS, Windows), which plain net10.0 lacks: the app's main
// thread and dispatcher, the Essentials services the app calls (Preferences in a file, FileSystem
// in a folder, MainThread, Browser printing the address, WebAuthenticator asking for the sign-in,
// DeviceInfo, AppInfo), the window and its alert, action-sheet and prompt dialogs answered by the
// user. Essentials' setters are internal, so they are called by reflection.
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Text.Json;
using System.Web;
using Lanromex.DiagNow.Maui;
using Lanromex.Jalrenor.Data.Zentanix.Constants;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Authentication;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;

namespace DiagNow.Host;

public static class HostPlatform
{
    /// <summary>
    /// The app's main thread.
    /// </summary>
    public static UiThread Ui { get; private set; }

    private static Page _shown;

    /// <summary>
    /// Asks the user a question and gives the answer typed; the console host reads it from its
    /// input, a test answers from its script.
    /// </summary>
    public static Func<string, Task<string>> Ask { get; set; } = question => Task.FromResult<string>(null);

    /// <summary>
    /// Where the browser's addresses go: the console prints them.
    /// </summary>
    public static Action<Uri> OpenedInBrowser { get; set; } = uri => Console.WriteLine($"[browser] {uri}");

    /// <summary>
    /// Installs the platform's part once per process: main thread, dispatcher and Essentials,
    /// with the app's data in appDataDirectory.
    /// </summary>
    public static void Install(string appDataDirectory)
    {
        if (Ui != null)
            return;
        Directory.CreateDirectory(appDataDirectory);
        // The user's language and region, as a device has them; a machine without any gets en-US.
        if (string.IsNullOrEmpty(CultureInfo.CurrentCulture.Name))
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Ui = new UiThread();
        DispatcherProvider.SetCurrent(new UiDispatcherProvider(Ui));
        SetInternal(typeof(MainThread), "SetCustomImplementation", (Func<bool>)(() => Ui.IsCurrent), (Action<Action>)(action => Ui.Dispatch(action)));
        SetInternal(typeof(Preferences), "SetDefault", new FilePreferences(Path.Combine(appDataDirectory, "preferences.json")));
        SetInternal(typeof(FileSystem), "SetCurrent", new FolderFileSystem(appDataDirectory));
        SetInternal(typeof(Browser), "SetDefault", new PrintingBrowser());
        SetInternal(typeof(WebAuthenticator), "SetDefault", new SignInAuthenticator());
        SetInternal(typeof(DeviceInfo), "SetCurrent", new HostDeviceInfo());
        SetInternal(typeof(AppInfo), "SetCurrent", new HostAppInfo());
        // The platform's rendering loop.
        _ = Task.Run(async () =>
        {
            while (true)
            {
                await Task.Delay(100);
                Ui.Dispatch(() => Tick());
            }
        });
        App.displayAndPlatform.width = 1280;
        App.displayAndPlatform.height = 800;
    }

    /// <summary>
    /// Builds the app as its platform entry point would, creates its window and starts it
    /// (App.OnStart), then lays the base data. Runs on the main thread.
    /// </summary>
    public static Window StartApp()
    {
        var mauiApp = MauiProgram.CreateMauiApp();
        var application = mauiApp.Services.GetRequiredService<IApplication>();
        var window = (Window)application.CreateWindow(new ActivationState(new MauiContext(mauiApp.Services)));
        // The window's platform side: the app's services and the dialogs.
        window.Handler = new WindowHandler(new WindowContext(new WindowServices(DialogServices(), mauiApp.Services)), window);
        SubscribeDialogs(window);
        ((IWindow)window).Created();
        ((IWindow)window).Activated();
        LayBaseData();
        return window;
    }

    /// <summary>
    /// Does the platform's part for the page on top: makes the shell's current page from its
    /// template, tells the pages that appear and disappear, gives the page the window's size, and
    /// shows the dialogs the pages hold.
    /// </summary>
    public static int Tick()
    {
        var shell = Shell.Current;
        if (shell == null)
            return 0;
        SubscribeDialogs(shell.Window);
        if (shell.CurrentItem?.CurrentItem?.CurrentItem is IShellContentController content)
            content.GetOrCreateContent();
        var page = shell.Navigation.ModalStack.LastOrDefault() ?? shell.CurrentPage;
        if (page != _shown)
        {
            // Each page tells itself once; a page already shown ignores another call.
            if (_shown != null)
                Invoke(_shown, "SendDisappearing");
            _shown = page;
            if (page != null)
                Invoke(page, "SendAppearing");
        }
        page?.Layout(new Rect(0, 0, App.Width, App.Height));
        ShowDialogs();
        return 0;
    }

    /// <summary>
    /// MAUI subscribes the window's dialogs once its page has a platform view, which pages here
    /// never get, and drops them when the page changes; so they are subscribed here.
    /// </summary>
    private static void SubscribeDialogs(Window window)
    {
        var alerts = typeof(Window).GetProperty("AlertManager", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(window);
        if (alerts.GetType().GetProperty("Subscription")!.GetValue(alerts) == null)
            alerts.GetType().GetMethod("Subscribe", Type.EmptyTypes)!.Invoke(alerts, null);
    }

    private static void Invoke(Page page, string method) =>
        typeof(Page).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)!.Invoke(page, null);

    /// <summary>
    /// Copies the base data that ships beside this program to Settings.BaseDataLocation, as the
    /// base-data download would. After the app has set that location.
    /// </summary>
    private static void LayBaseData()
    {
        var source = Path.Combine(AppContext.BaseDirectory, "data", "base");
        Directory.CreateDirectory(Settings.BaseDataLocation);
        foreach (var file in Directory.GetFiles(source))
            File.Copy(file, Path.Combine(Settings.BaseDataLocation, Path.GetFileName(file)), true);
    }

    /// <summary>
    /// Shows the dialogs that the shell and the pages on its stacks hold back: MAUI keeps a page's
    /// dialogs until the page has a platform view, which pages here never get.
    /// </summary>
    private static void ShowDialogs()
    {
        var shell = Shell.Current;
        if (shell == null)
            return;
        var flush = typeof(Page).GetMethod("FlushPendingActions", BindingFlags.Instance | BindingFlags.NonPublic)!;
        foreach (var page in new Page[] { shell, shell.CurrentPage }.Concat(shell.Navigation.ModalStack).Concat(shell.Navigation.NavigationStack))
            if (page != null)
                flush.Invoke(page, new object[] { null, EventArgs.Empty });
    }

    private static void SetInternal(Type type, string method, params object[] arguments)
    {
        type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, arguments);
    }

    /// <summary>
    /// The dialogs, as MAUI takes them from the window's services.
    /// </summary>
    private static IServiceProvider DialogServices()
    {
        var services = new ServiceCollection();
        services.AddKeyedSingleton<Func<Page, AlertArguments, Task<bool>>>("Microsoft.Maui.Controls.DisplayAlert", (_, _) => async (page, a) =>
        {
            if (a.Accept == null)
            {
                await Ask($"ALERT {a.Title}: {a.Message}  [{a.Cancel}: press enter]");
                return false;
            }
            var answer = (await Ask($"ALERT {a.Title}: {a.Message}  [1 {a.Accept} / 2 {a.Cancel}]"))?.Trim();
            return answer == "1" || string.Equals(answer, a.Accept, StringComparison.OrdinalIgnoreCase);
        });
        services.AddKeyedSingleton<Func<Page, ActionSheetArguments, Task<string>>>("Microsoft.Maui.Controls.DisplayActionSheet", (_, _) => async (page, a) =>
        {
            var options = a.Buttons.Concat(new[] { a.Destruction, a.Cancel }).Where(o => o != null).ToList();
            var answer = (await Ask($"CHOOSE {a.Title}: " + string.Join("  ", options.Select((o, i) => $"{i + 1} {o}"))))?.Trim();
            return int.TryParse(answer, out var n) && n >= 1 && n <= options.Count ? options[n - 1]
                : options.FirstOrDefault(o => string.Equals(o, answer, StringComparison.OrdinalIgnoreCase)) ?? a.Cancel;
        });
        services.AddKeyedSingleton<Func<Page, PromptArguments, Task<string>>>("Microsoft.Maui.Controls.DisplayPrompt", (_, _) => async (page, a) =>
        {
            var answer = await Ask($"PROMPT {a.Title}: {a.Message}  [type the answer; !cancel to cancel]");
            return answer == "!cancel" ? null : answer;
        });
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// The app's main thread: runs what is posted to it in order, and counts the async work it
    /// started (async void handlers and commands) so the host knows when the app has settled.
    /// </summary>
    public sealed class UiThread : SynchronizationContext, IDispatcher
    {
        private readonly BlockingCollection<Action> _queue = new();
        private readonly Thread _thread;
        private int _operations;

        public UiThread()
        {
            _thread = new Thread(Run) { IsBackground = true, Name = "Main" };
            _thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == _thread;

        /// <summary>
        /// Nothing queued and no async handler still running.
        /// </summary>
        public bool IsIdle => _queue.Count == 0 && Volatile.Read(ref _operations) == 0;

        public bool IsDispatchRequired => !IsCurrent;

        private void Run()
        {
            SetSynchronizationContext(this);
            foreach (var action in _queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine($"[app error] {ex}");
                }
            }
        }

        public override void Post(SendOrPostCallback d, object state) => _queue.Add(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => RunAsync(() => { d(state); return Task.CompletedTask; }).Wait();

        public override void OperationStarted() => Interlocked.Increment(ref _operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref _operations);

        /// <summary>
        /// Runs the work on this thread; the task ends with it.
        /// </summary>
        public Task RunAsync(Func<Task> work)
        {
            var done = new TaskCompletionSource();
            Post(async _ =>
            {
                try
                {
                    await work();
                    done.SetResult();
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            }, null);
            return done.Task;
        }

        public Task<T> RunAsync<T>(Func<T> work)
        {
            var done = new TaskCompletionSource<T>();
            Post(_ =>
            {
                try
                {
                    done.SetResult(work());
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            }, null);
            return done.Task;
        }

        public bool Dispatch(Action action)
        {
            _queue.Add(action);
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => _queue.Add(action));
            return true;
        }

        public IDispatcherTimer CreateTimer() => new Timer(this);

        private sealed class Timer(UiThread ui) : IDispatcherTimer
        {
            private CancellationTokenSource _running;

            public TimeSpan Interval { get; set; }
            public bool IsRepeating { get; set; } = true;
            public bool IsRunning => _running != null;
            public event EventHandler Tick;

            public void Start()
            {
                Stop();
                var running = _running = new CancellationTokenSource();
                _ = Task.Run(async () =>
                {
                    do
                    {
                        await Task.Delay(Interval, running.Token).ContinueWith(_ => { });
                        if (!running.IsCancellationRequested)
                            ui.Dispatch(() => Tick?.Invoke(this, EventArgs.Empty));
                    }
                    while (IsRepeating && !running.IsCancellationRequested);
                });
            }

            public void Stop()
            {
                _running?.Cancel();
                _running = null;
            }
        }
    }

    private sealed class UiDispatcherProvider(IDispatcher dispatcher) : IDispatcherProvider
    {
        public IDispatcher GetForCurrentThread() => dispatcher;
    }

    private sealed class WindowContext(IServiceProvider services) : IMauiContext
    {
        public IServiceProvider Services => services;
        public IMauiHandlersFactory Handlers => null;
    }

    /// <summary>
    /// The app's services, with the dialogs as keyed services.
    /// </summary>
    private sealed class WindowServices(IServiceProvider dialogs, IServiceProvider app) : IKeyedServiceProvider
    {
        public object GetService(Type serviceType) => app.GetService(serviceType);

        public object GetKeyedService(Type serviceType, object serviceKey) =>
            ((IKeyedServiceProvider)dialogs).GetKeyedService(serviceType, serviceKey) ?? (app as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey);

        public object GetRequiredKeyedService(Type serviceType, object serviceKey) =>
            GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service {serviceType} for {serviceKey}");
    }

    /// <summary>
    /// The window's platform side: only its services.
    /// </summary>
    private sealed class WindowHandler(IMauiContext context, IElement window) : IElementHandler
    {
        public object PlatformView => null;
        public IElement VirtualView => window;
        public IMauiContext MauiContext => context;
        public void SetMauiContext(IMauiContext mauiContext) { }
        public void SetVirtualView(IElement view) { }
        public void UpdateValue(string property) { }
        public void Invoke(string command, object args = null) { }
        public void DisconnectHandler() { }
    }

    /// <summary>
    /// Preferences kept as text in one JSON file, written at each change.
    /// </summary>
    private sealed class FilePreferences : IPreferences
    {
        private readonly string _path;
        private readonly Dictionary<string, string> _values;

        public FilePreferences(string path)
        {
            _path = path;
            _values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new();
        }

        private static string Key(string key, string sharedName) => sharedName == null ? key : sharedName + "/" + key;

        public bool ContainsKey(string key, string sharedName = null)
        {
            lock (_values)
                return _values.ContainsKey(Key(key, sharedName));
        }

        public void Remove(string key, string sharedName = null) => Change(() => _values.Remove(Key(key, sharedName)));

        public void Clear(string sharedName = null) => Change(() =>
        {
            foreach (var key in _values.Keys.Where(k => sharedName == null ? !k.Contains('/') : k.StartsWith(sharedName + "/")).ToList())
                _values.Remove(key);
        });

        public void Set<T>(string key, T value, string sharedName = null) => Change(() =>
        {
            if (value == null)
                _values.Remove(Key(key, sharedName));
            else
                _values[Key(key, sharedName)] = value is DateTime d ? d.ToBinary().ToString(CultureInfo.InvariantCulture)
                    : Convert.ToString(value, CultureInfo.InvariantCulture);
        });

        public T Get<T>(string key, T defaultValue, string sharedName = null)
        {
            string text;
            lock (_values)
                if (!_values.TryGetValue(Key(key, sharedName), out text))
                    return defaultValue;
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type == typeof(DateTime))
                return (T)(object)DateTime.FromBinary(long.Parse(text, CultureInfo.InvariantCulture));
            return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private void Change(Action change)
        {
            lock (_values)
            {
                change();
                File.WriteAllText(_path, JsonSerializer.Serialize(_values));
            }
        }
    }

    /// <summary>
    /// The app's data folder; the app's package files are those beside this program.
    /// </summary>
    private sealed class FolderFileSystem(string appData) : IFileSystem
    {
        public string CacheDirectory => Directory.CreateDirectory(Path.Combine(appData, "cache")).FullName;
        public string AppDataDirectory => appData;
        public Task<Stream> OpenAppPackageFileAsync(string filename) => Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));
        public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
    }

    private sealed class PrintingBrowser : IBrowser
    {
        public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options)
        {
            OpenedInBrowser(uri);
            return Task.FromResult(true);
        }
    }

    /// <summary>
    /// The sign-in page in the browser: asks the user's name and password, sends them to the
    /// sign-in address as that page would, and hands the app the callback's values.
    /// </summary>
    private sealed class SignInAuthenticator : IWebAuthenticator
    {
        public Task<WebAuthenticatorResult> AuthenticateAsync(WebAuthenticatorOptions options) => AuthenticateAsync(options, CancellationToken.None);

        public async Task<WebAuthenticatorResult> AuthenticateAsync(WebAuthenticatorOptions options, CancellationToken cancellationToken)
        {
            OpenedInBrowser(options.Url);
            var user = await Ask("SIGN-IN user name:");
            var password = await Ask("SIGN-IN password:");
            if (user == null || password == null)
                throw new TaskCanceledException("Sign-in cancelled");
            using var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            var url = $"{options.Url}&username={Uri.EscapeDataString(user)}&password={Uri.EscapeDataString(password)}";
            using var response = await client.GetAsync(url, cancellationToken);
            var callback = response.Headers.Location;
            if (response.StatusCode != HttpStatusCode.Redirect && response.StatusCode != HttpStatusCode.Found || callback == null)
                throw new HttpRequestException($"Sign-in page answered {(int)response.StatusCode}");
            var query = HttpUtility.ParseQueryString(callback.Query);
            return new WebAuthenticatorResult(query.AllKeys.Where(k => k != null).ToDictionary(k => k, k => query[k]));
        }
    }

    private sealed class HostDeviceInfo : IDeviceInfo
    {
        public string Model => "Console";
        public string Manufacturer => "DiagNow Host";
        public string Name => Environment.MachineName;
        public string VersionString => Environment.OSVersion.VersionString;
        public Version Version => Environment.OSVersion.Version;
        public DevicePlatform Platform { get; } = DevicePlatform.Create("Linux");
        public DeviceIdiom Idiom => DeviceIdiom.Desktop;
        public DeviceType DeviceType => DeviceType.Virtual;
    }

    private sealed class HostAppInfo : IAppInfo
    {
        public string PackageName => "com.lanromex.diagnow";
        public string Name => "DiagNow";
        public string VersionString => "1.0";
        public Version Version => new Version(1, 0);
        public string BuildString => "1";
        public void ShowSettingsUI() { }
        public AppTheme RequestedTheme => AppTheme.Light;
        public AppPackagingModel PackagingModel => AppPackagingModel.Unpackaged;
        public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
    }
}
