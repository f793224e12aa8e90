/*
 * Wraps an angle stored in one unit and converts it on read. Degree and Radian return the
 * magnitude as is when the unit matches, and convert it otherwise. The two string properties
 * format the converted value with a unit suffix.
 */
using static Package.Options.IO.Tools;
using System;

namespace Solar
{
    public class Angle
    {
        private double Magnitude { get; }

        private AngularUnit Unit { get; }

        public bool Available
        {
            get
            {
                return !IsNull(Magnitude);
            }
        }

        public Angle(double Magnitude, AngularUnit Unit)
        {
            this.Magnitude = Magnitude;
            this.Unit = Unit;
        }

        public double Degree
        {
            get
            {
                // Any unit other than Degree is treated as radians. For example, π/2 radians reads
                // as 90 here.
                switch (Unit)
                {
                    case AngularUnit.Degree:
                        return Magnitude;
                    case AngularUnit.Radian:
                    default:
                        return Magnitude * 180 / Math.PI;
                }
            }
        }

        public double Radian
        {
            get
            {
                switch (Unit)
                {
                    case AngularUnit.Radian:
                        return Magnitude;
                    case AngularUnit.Degree:
                    default:
                        // For example, 90 degrees gives 90·π/180 = π/2 ≈ 1.5708 radians.
                        return Magnitude * Math.PI / 180;
                }
            }
        }

        public string DegreeWithUnit
        {
            get
            {
                // double.ToString uses the current culture, so the decimal separator can differ
                // between devices.
                return Degree.ToString() + " °";
            }
        }

        public string RadianWithUnit
        {
            get
            {
                return Radian.ToString() + " rad";
            }
        }
    }
}
