namespace Lanromex.DiagNow.Maui.Data.Models
{
    /// <summary>
    /// The picture of the loaded vehicle, kept so that the pages showing it load it once.
    /// </summary>
    public class VehicleImageCache
    {
        public VehicleImageCache(string vin, string url)
        {
            Vin = vin;
            Image = string.IsNullOrEmpty(url) ? null : ImageSource.FromUri(new Uri(url));
        }

        public string Vin { get; }
        public ImageSource Image { get; }
    }
}
