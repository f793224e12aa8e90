namespace Solar
{
    /// <summary>
    /// Plain snapshot used to move an installation's settings in and out of
    /// Electrical_Solar_Item.Duplicate. The angles default to 0 degrees, and Available defaults to
    /// true, matching the stored default.
    /// </summary>
    public class Electrical_Solar_Parameters
    {
        public Angle Latitude { get; set; } = new Angle(0, AngularUnit.Degree);

        public Angle Longitude { get; set; } = new Angle(0, AngularUnit.Degree);

        public Angle Tilt { get; set; } = new Angle(0, AngularUnit.Degree);

        public Angle Azimuth { get; set; } = new Angle(0, AngularUnit.Degree);

        public double Area { get; set; }

        public double PanelEfficiency { get; set; }

        public double DCDCEfficiency { get; set; }

        public double DCACEfficiency { get; set; }

        public int TimeSector { get; set; }

        public double Reflectance { get; set; }

        public int Tracking { get; set; }

        public bool Available { get; set; } = true;

        public bool LockButton { get; set; }
    }
}
