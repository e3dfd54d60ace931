using Lanromex.DiagNow.Maui.Data.Enumerations;

namespace Lanromex.DiagNow.Maui.Data.Models
{
    /// <summary>
    /// The user's choices, kept as JSON in the preferences (App.SaveUserSettings).
    /// </summary>
    public class UserSettings
    {
        public AppTheme Theme { get; set; }
        public UnitDistance Distance { get; set; }
        public ZentanixEnviornment ZentanixEnviornment { get; set; }

        /// <summary>
        /// The user type picked at the last log-in while "remember user type" was on; UNKNOWN when
        /// none is remembered.
        /// </summary>
        public UserType RememberedUserType { get; set; } = UserType.UNKNOWN;

        public UserSettings ToDefault()
        {
            Theme = AppTheme.Light;
            Distance = UnitDistance.Miles;
            ZentanixEnviornment = ZentanixEnviornment.PROD;
            RememberedUserType = UserType.UNKNOWN;
            return this;
        }
    }
}
