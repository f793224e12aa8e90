using Solar;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Package.Options
{
    public static class Geography
    {
        /// <summary>
        /// The device position in degrees. Without a fix, a notice is shown and both angles are
        /// NaN.
        /// </summary>
        public static async Task<GeoReply> LocateDevice()
        {
            Location Fix = await Geolocation.GetLocationAsync();
            if (Fix == null)
            {
                _ = Core.DisplayAlert("Notice", "The device location is not available.", "OK");
                return new GeoReply(double.NaN, double.NaN);
            }
            return new GeoReply(Fix.Latitude, Fix.Longitude);
        }
    }
}
