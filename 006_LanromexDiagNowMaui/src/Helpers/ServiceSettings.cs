namespace Lanromex.DiagNow.Maui.Helpers
{
    /// <summary>
    /// The addresses of the services the app calls, read from the settings (Preferences): the
    /// Zentanix services under zentanix_url, the dealers' identity provider under adfs_url, the
    /// aftermarket sign-in under fma_url and its profile service under mps_url. Unset, an
    /// address is null and the calls to it fail.
    /// </summary>
    public static class ServiceSettings
    {
        public static string ZentanixUrl => Preferences.Get("zentanix_url", null);
        public static string AdfsUrl => Preferences.Get("adfs_url", null);
        public static string FmaUrl => Preferences.Get("fma_url", null);
        public static string MpsUrl => Preferences.Get("mps_url", null);

        /// <summary>
        /// A service's address under zentanix_url.
        /// </summary>
        public static string Zentanix(string path) => ZentanixUrl?.TrimEnd('/') + path;
    }
}
