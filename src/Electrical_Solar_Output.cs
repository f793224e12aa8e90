/*
 * Holds one solar calculation: the installation inputs copied in and every intermediate and final
 * quantity set by Electrical_Solar_Item.Compute. The Angle properties start at 0 degrees, but the
 * Number properties stay null until Compute assigns them. Only EquationOfTime is computed here
 * rather than stored.
 */
using System;

namespace Solar
{
    public class Electrical_Solar_Output
    {
        public string Name { get; set; } = "";

        /// <summary>
        /// Both times default to the moment of construction, so EquationOfTime reads close to 0
        /// until the properties are set.
        /// </summary>
        public DateTime CivilTime { get; set; } = DateTime.Now;

        public DateTime ApparentSolarTime { get; set; } = DateTime.Now;

        public double Area { get; set; }

        public double PanelEfficiency { get; set; }

        public double DCDCEfficiency { get; set; }

        public double DCACEfficiency { get; set; }

        public Angle Latitude { get; set; }

        public Angle Longitude { get; set; }

        public int TimeSector { get; set; }

        public Angle PanelTilt { get; set; }

        public Angle PanelAzimuth { get; set; }

        public double Reflectance { get; set; }

        public int Tracking { get; set; }

        /// <summary>
        /// Derived from the two stored times rather than kept from Compute. It therefore also
        /// includes the longitude and time-zone shift. For example, 12:10 solar against 12:00 civil
        /// gives 10 minutes.
        /// </summary>
        public double EquationOfTime
        {
            get
            {
                TimeSpan Offset = TimeSpan.FromTicks(ApparentSolarTime.Ticks - CivilTime.Ticks);
                return Offset.TotalMinutes;
            }
        }

        public Angle HourAngle { get; set; } = new Angle(0, AngularUnit.Degree);

        public Angle SolarDeclination { get; set; } = new Angle(0, AngularUnit.Degree);

        public Angle SolarElevation { get; set; } = new Angle(0, AngularUnit.Degree);

        public Angle SolarZenith { get; set; } = new Angle(0, AngularUnit.Degree);

        public Angle SolarAzimuth { get; set; } = new Angle(0, AngularUnit.Degree);

        /// <summary>
        /// Number results stay null until Compute runs, so reading Magnitude on a fresh instance
        /// throws.
        /// </summary>
        public Number AirMass { get; set; }

        public Number SolarBeamRadiation { get; set; }

        public Number SolarDiffusedRadiation { get; set; }

        public Number SolarReflectedRadiation { get; set; }

        public Number SolarIrradiance { get; set; }

        public Number ModularBeamRadiation { get; set; }

        public Number ModularDiffusedRadiation { get; set; }

        public Number ModularReflectedRadiation { get; set; }

        public Number ModularIrradiance { get; set; }

        public Number DCIrradiance { get; set; }

        public Number ACIrradiance { get; set; }

        public Number DCOutput { get; set; }

        public Number DCEfficiency { get; set; }

        public Number ACOutput { get; set; }

        public Number ACEfficiency { get; set; }

        public Number RawEfficiency { get; set; }

        public Electrical_Solar_Output() { }
    }
}
