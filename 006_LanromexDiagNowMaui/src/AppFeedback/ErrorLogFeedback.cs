using System.Diagnostics;
using MetroLog;
using MetroLog.Targets;
using Newtonsoft.Json;
using Lanromex.DiagNow.Maui.Helpers;

namespace Lanromex.DiagNow.Maui.AppFeedback
{
    public class ErrorLogFeedback
    {
        /// <summary>
        /// Shared logger that records failures caught in CallErrorLogAPI, since that method reports
        /// them by returning null instead of throwing.
        /// </summary>
        static readonly ILogger Log = LoggerFactory.GetLogger(nameof(ErrorLogFeedback));

        /// <summary>
        /// Collect System Meta Info which will be sent as part of error log feedback
        /// </summary>
        /// <param name="ErrorMessage"></param>
        /// <param name="StackTrace"></param>
        /// <param name="InnerException"></param>
        /// <returns></returns>
        public static string GetErrorDetails(string ErrorMessage = "null", string StackTrace = "null", string InnerException = "null")
        {
            // Fields are joined with '\n' and the last one has no trailing newline, so callers
            // must add a separator before appending more text. Omitted arguments show as the
            // literal text "null".
            return
                $"Application Name: {AppInfo.Name}" + '\n' +
                $"Application Version: {AppInfo.VersionString}" + '\n' +
                $"Platform: {DeviceInfo.Platform}" + '\n' +
                $"Device Model: {DeviceInfo.Model}" + '\n' +
                $"Device Manufacturer: {DeviceInfo.Manufacturer}" + '\n' +
                $"Device Version: {DeviceInfo.VersionString}" + '\n' +
                $"Error Message: {ErrorMessage}" + '\n' +
                $"Stack Trace: {StackTrace}" + '\n' +
                $"Inner Exception: {InnerException}";
        }

        /// <summary>
        /// Generate unique Error ID
        /// </summary>
        /// <returns></returns>
        public static string GenerateUniqueErrorId()
        {
            // A new GUID string on each call, returned to the caller so a sent report can be
            // referred to later.
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Send Error Log Feedback
        /// </summary>
        /// <param name="ErrorMsg"></param>
        /// <param name="StackTrace"></param>
        /// <param name="InnerException"></param>
        /// <returns></returns>
        public static string CallErrorLogAPI(string ErrorMsg, string StackTrace, string InnerException)
        {
            // Any failure, including a failed send, is logged and turned into a null return, so
            // callers must handle null.
            try
            {
                string appDataLocalFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string path = Path.Combine(appDataLocalFolderPath, "AppCanTrace.txt");

                // Before the trace file exists the report is sent with no trace.
                FileInfo fileInfo = new FileInfo(path);
                // 8388608 = 8192 * 1024 bytes, which is 8 MB.
                long maxFileSize = 8388608L;        // Type in no of KB(1024) * 8 = 8 MB

                // Clear ZENTANIX log File content if it reached defined limit
                if (fileInfo.Exists && fileInfo.Length >= maxFileSize)
                {
                    // Emptying the file instead of deleting it keeps the path valid for the read
                    // below. A file just under the limit is still sent whole.
                    System.IO.File.WriteAllText(path, string.Empty);
                }

                string ErrorID = GenerateUniqueErrorId();
                string ErrorDetails = GetErrorDetails(ErrorMsg, StackTrace, InnerException);
                // The report is the device and error details, a newline, then the full trace log.
                ZentanixEventHelper.Instance.SendApplicationErrorLogFeedback(ErrorDetails + "\n" + (fileInfo.Exists ? System.IO.File.ReadAllText(path) : ""), ErrorID);
                return ErrorID;
            }
            catch (Exception e)
            {
                Log.Error("Error calling error log API", e);
                return null;
            }
        }
    }
}
