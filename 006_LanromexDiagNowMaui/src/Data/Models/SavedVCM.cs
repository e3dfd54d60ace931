namespace Lanromex.DiagNow.Maui.Data.Models
{
    /// <summary>
    /// A dongle the user has named or marked for auto-connect, saved in the preferences under its
    /// ID (the device's own name).
    /// </summary>
    public class SavedVCM
    {
        public SavedVCM(string id, string name, bool favorite)
        {
            ID = id;
            Name = name;
            IsFavorite = favorite;
        }

        public string ID { get; set; }
        public string Name { get; set; }
        public bool IsFavorite { get; set; }
    }
}
