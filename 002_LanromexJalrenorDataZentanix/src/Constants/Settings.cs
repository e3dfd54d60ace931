/*
 * Holds two process-wide mutable path strings that stay null until a caller assigns them.
 */
namespace Lanromex.Jalrenor.Data.Zentanix.Constants
{
    public static class Settings
    {
        public static string BaseDataLocation;
        public static string BaseDataDownloadLocation;
    }
}
