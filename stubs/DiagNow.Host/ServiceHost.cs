// Stand-in for the addresses the app's settings would hold on a device: starts the stand-in web
// services (stubs/ZentanixServer) in this process on 127.0.0.1 and points the app's service
// settings at them.
namespace DiagNow.Host;

public static class ServiceHost
{
    /// <summary>
    /// Starts the services on a free port once per process; returns their address.
    /// </summary>
    public static async Task<string> StartAsync()
    {
        var app = await ZentanixServer.Server.StartAsync("http://127.0.0.1:0");
        var url = app.Urls.First().TrimEnd('/');
        Preferences.Set("zentanix_url", url);
        Preferences.Set("adfs_url", url + "/adfs/oauth2/token");
        Preferences.Set("fma_url", url + "/fma");
        Preferences.Set("mps_url", url + "/mps");
        return url;
    }
}
