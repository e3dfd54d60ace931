using Lanromex.DiagNow.Maui.Data.Enumerations;

namespace Lanromex.DiagNow.Maui.Data.Models
{
    /// <summary>
    /// The signed-in user: the service token that every request carries, and who the user is.
    /// </summary>
    public class UserInformation
    {
        public string UserId { get; set; }
        public string Name { get; set; }
        public string SecuredToken { get; set; }
        public string LanguageCode { get; set; }
        public string CountryCode { get; set; }
        public UserType UserType { get; set; }
    }
}
