/*
 * Wraps a latitude and longitude as Angle values marked as degrees; LocateDevice passes NaN for
 * both when the device has no fix.
 */
namespace Solar
{
    /// <summary>
    /// A device position, with both angles in degrees.
    /// </summary>
    public class GeoReply
    {
        public class Coordinate
        {
            public Angle Latitude { get; set; }

            public Angle Longitude { get; set; }
        }

        public Coordinate Position { get; } = new Coordinate();

        public GeoReply(double Latitude, double Longitude)
        {
            Position.Latitude = new Angle(Latitude, AngularUnit.Degree);
            Position.Longitude = new Angle(Longitude, AngularUnit.Degree);
        }
    }
}
