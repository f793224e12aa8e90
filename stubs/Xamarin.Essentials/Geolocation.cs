// Stand-in for the phone's GPS: the position comes from GEOLOCATION ("latitude,longitude" in
// degrees); unset means the device has no location fix.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class Location
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public static class Geolocation
    {
        public static Task<Location> GetLocationAsync()
        {
            string Fix = Environment.GetEnvironmentVariable("GEOLOCATION");
            if (string.IsNullOrWhiteSpace(Fix))
                return Task.FromResult<Location>(null);
            string[] Parts = Fix.Split(',');
            return Task.FromResult(new Location
            {
                Latitude = double.Parse(Parts[0], CultureInfo.InvariantCulture),
                Longitude = double.Parse(Parts[1], CultureInfo.InvariantCulture)
            });
        }
    }
}
