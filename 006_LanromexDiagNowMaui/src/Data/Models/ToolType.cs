using Lanromex.DiagNow.Maui.Apps;
using Lanromex.DiagNow.Maui.Data.Enumerations;
using Lanromex.DiagNow.Maui.Helpers;
using Newtonsoft.Json;
using Lanromex.Jalrenor.Data.Zentanix.Repositories;
using Lanromex.Jalrenor.Data.Zentanix.Services;
using System.Text.Json;

namespace Lanromex.DiagNow.Maui.Data.Models
{
    /// <summary>
    /// Root tool (Dashboard) type
    /// Native -> Default DiagNow Dashboard
    /// Js -> Web Based version
    /// </summary>
    public enum ToolType
    {
        /// <summary>
        /// Native is zero and is therefore the default value of an unset ToolType. Reordering the
        /// members changes which type is the default.
        /// </summary>
        Native,
        Js
    }
}
