/*
 * Stores the settings of one solar installation as Xamarin.Essentials preferences in a store named
 * by the key passed to the base constructor. Every property reads and writes that store directly,
 * so there is no in-memory copy to keep in sync. Duplicate moves all thirteen settings to and from
 * an Electrical_Solar_Parameters snapshot, and RemoveAll clears them. Compute copies the settings
 * into an Electrical_Solar_Output. It then derives the sun's position for the given clock time,
 * the horizontal and panel-plane irradiance, and the DC and AC output from them.
 */
using Xamarin.Essentials;
using System;

namespace Solar
{
    public class Electrical_Solar_Item : Application_IO_DataStorage_Filename
    {
        public Electrical_Solar_Item(string Key) : base(Key) { }

        public double Area
        {
            get
            {
                // A missing key reads as 0.0. After RemoveAll, every numeric setting returns to
                // zero.
                return Preferences.Get(nameof(Area), 0.0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Area), value, LocalFilename);
            }
        }

        public double PanelEfficiency
        {
            get
            {
                return Preferences.Get(nameof(PanelEfficiency), 0.0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(PanelEfficiency), value, LocalFilename);
            }
        }

        public double DCDCEfficiency
        {
            get
            {
                return Preferences.Get(nameof(DCDCEfficiency), 0.0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(DCDCEfficiency), value, LocalFilename);
            }
        }

        public double DCACEfficiency
        {
            get
            {
                return Preferences.Get(nameof(DCACEfficiency), 0.0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(DCACEfficiency), value, LocalFilename);
            }
        }

        /// <summary>
        /// Angles are stored as plain degrees. Duplicate and Compute wrap them back into Angle
        /// objects with Degree as the unit.
        /// </summary>
        public double Latitude
        {
            get
            {
                return Preferences.Get(nameof(Latitude), 0.0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Latitude), value, LocalFilename);
            }
        }

        public double Longitude
        {
            get
            {
                return Preferences.Get(nameof(Longitude), 0.0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Longitude), value, LocalFilename);
            }
        }

        /// <summary>
        /// Whole-hour offset from UTC. It is used as hours in LocalTime and in the epoch shift, and
        /// as 60 minutes per unit in Compute's solar-time step.
        /// </summary>
        public int TimeSector
        {
            get
            {
                return Preferences.Get(nameof(TimeSector), 0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(TimeSector), value, LocalFilename);
            }
        }

        public double Tilt
        {
            get
            {
                return Preferences.Get(nameof(Tilt), 0.0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Tilt), value, LocalFilename);
            }
        }

        public double Azimuth
        {
            get
            {
                return Preferences.Get(nameof(Azimuth), 0.0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Azimuth), value, LocalFilename);
            }
        }

        public double Reflectance
        {
            get
            {
                return Preferences.Get(nameof(Reflectance), 0.0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Reflectance), value, LocalFilename);
            }
        }

        public int Tracking
        {
            get
            {
                return Preferences.Get(nameof(Tracking), 0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Tracking), value, LocalFilename);
            }
        }

        public bool Available
        {
            get
            {
                // Unlike the other settings, Available defaults to true, matching the default in
                // Electrical_Solar_Parameters.
                return Preferences.Get(nameof(Available), true, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Available), value, LocalFilename);
            }
        }

        public bool LockButton
        {
            get
            {
                return Preferences.Get(nameof(LockButton), false, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(LockButton), value, LocalFilename);
            }
        }

        public DateTime LocalTime
        {
            get
            {
                // For example, TimeSector 8 gives UTC plus eight hours. Fractional-hour zones
                // cannot be expressed because the setting is an int.
                return DateTime.UtcNow.AddHours(TimeSector);
            }
        }

        /// <summary>
        /// The getter builds a new snapshot on each read, so changes to the returned object are not
        /// stored until it is assigned back.
        /// </summary>
        public Electrical_Solar_Parameters Duplicate
        {
            get
            {
                return new Electrical_Solar_Parameters()
                {
                    Area = Area,
                    PanelEfficiency = PanelEfficiency,
                    DCDCEfficiency = DCDCEfficiency,
                    DCACEfficiency = DCACEfficiency,
                    Latitude = new Angle(Latitude, AngularUnit.Degree),
                    Longitude = new Angle(Longitude, AngularUnit.Degree),
                    TimeSector = TimeSector,
                    Tilt = new Angle(Tilt, AngularUnit.Degree),
                    Azimuth = new Angle(Azimuth, AngularUnit.Degree),
                    Reflectance = Reflectance,
                    Tracking = Tracking,
                    Available = Available,
                    LockButton = LockButton
                };
            }
            // Each assignment writes its own preference key, one after another. Angle fields are
            // stored through .Degree, so a snapshot holding radians is converted before storing.
            set
            {
                Area = value.Area;
                PanelEfficiency = value.PanelEfficiency;
                DCDCEfficiency = value.DCDCEfficiency;
                DCACEfficiency = value.DCACEfficiency;
                Latitude = value.Latitude.Degree;
                Longitude = value.Longitude.Degree;
                TimeSector = value.TimeSector;
                Tilt = value.Tilt.Degree;
                Azimuth = value.Azimuth.Degree;
                Reflectance = value.Reflectance;
                Tracking = value.Tracking;
                Available = value.Available;
                LockButton = value.LockButton;
            }
        }

        /// <summary>
        /// Removes exactly the thirteen keys the properties use. Later reads then return each
        /// getter's default value.
        /// </summary>
        public void RemoveAll()
        {
            Preferences.Remove(nameof(Area), LocalFilename);
            Preferences.Remove(nameof(PanelEfficiency), LocalFilename);
            Preferences.Remove(nameof(DCDCEfficiency), LocalFilename);
            Preferences.Remove(nameof(DCACEfficiency), LocalFilename);
            Preferences.Remove(nameof(Latitude), LocalFilename);
            Preferences.Remove(nameof(Longitude), LocalFilename);
            Preferences.Remove(nameof(TimeSector), LocalFilename);
            Preferences.Remove(nameof(Tilt), LocalFilename);
            Preferences.Remove(nameof(Azimuth), LocalFilename);
            Preferences.Remove(nameof(Reflectance), LocalFilename);
            Preferences.Remove(nameof(Tracking), LocalFilename);
            Preferences.Remove(nameof(Available), LocalFilename);
            Preferences.Remove(nameof(LockButton), LocalFilename);
        }

        public Electrical_Solar_Output Compute(DateTime DateClock)
        {
            // Output carries the inputs alongside the results, with the stored degree values
            // wrapped as Angles.
            Electrical_Solar_Output Output = new Electrical_Solar_Output()
            {
                Name = LocalFilename,
                Area = Area,
                PanelEfficiency = PanelEfficiency,
                DCDCEfficiency = DCDCEfficiency,
                DCACEfficiency = DCACEfficiency,
                Latitude = new Angle(Latitude, AngularUnit.Degree),
                Longitude = new Angle(Longitude, AngularUnit.Degree),
                TimeSector = TimeSector,
                PanelTilt = new Angle(Tilt, AngularUnit.Degree),
                PanelAzimuth = new Angle(Azimuth, AngularUnit.Degree),
                Reflectance = Reflectance,
                Tracking = Tracking,
                CivilTime = DateClock
            };
            // The reference epoch is noon of 2000-01-01, shifted by TimeSector hours. This puts it
            // on the same local clock as DateClock, so their difference is measured in one time
            // zone.
            DateTime EpochDate = new DateTime(2000, 1, 1, 12, 0, 0).AddHours(Output.TimeSector);
            // Position within a 365.25-day cycle. For example, 400 days since the epoch gives
            // 34.75. The remainder keeps the sign of the dividend, so dates before the epoch give
            // negative values.
            double DaysSinceEpoch = JulianDaysSinceEpoch(Output.CivilTime, EpochDate) % 365.25;
            // Days are folded into one 36525-day span, then scaled to centuries. For example, 7305
            // days gives 0.2.
            double JulianCenturiesSinceEpoch = JulianDaysSinceEpoch(Output.CivilTime, EpochDate) % 36525 / 36525;

            // Mean longitude is reduced modulo 360. Because % keeps the sign, a negative century
            // count can leave it negative, which the sine and cosine terms below still accept.
            Angle MeanSunLongitude = new Angle((280.46646 + JulianCenturiesSinceEpoch * (36000.76983 + JulianCenturiesSinceEpoch * 0.0003032)) % 360, AngularUnit.Degree);
            // Mean anomaly is not reduced, since it is only used inside sine functions.
            Angle MeanSunAnomaly = new Angle(357.52911 + JulianCenturiesSinceEpoch * (35999.05029 - 0.0001537 * JulianCenturiesSinceEpoch), AngularUnit.Degree);
            double EarthOrbitEccentricity = 0.016708634 - JulianCenturiesSinceEpoch * (0.000042037 + 0.0000001267 * JulianCenturiesSinceEpoch);
            // Three-term sine series in multiples of the mean anomaly, giving a correction in
            // degrees.
            Angle EquationOfCenter = new Angle(
                Math.Sin(MeanSunAnomaly.Radian) * (1.914602 - JulianCenturiesSinceEpoch * (0.004817 + 0.000014 * JulianCenturiesSinceEpoch))
                    + Math.Sin(2 * MeanSunAnomaly.Radian) * (0.019993 - 0.000101 * JulianCenturiesSinceEpoch)
                    + Math.Sin(3 * MeanSunAnomaly.Radian) * 0.000289,
                AngularUnit.Degree
            );
            // True longitude is the mean longitude plus the center correction, minus small terms
            // driven by the angle 125.04 − 1934.136·T degrees. That angle is converted to radians
            // inline.
            Angle SunTrueLongitude = new Angle(MeanSunLongitude.Degree + EquationOfCenter.Degree - 0.00569 - 0.00478 * Math.Sin((125.04 - 1934.136 * JulianCenturiesSinceEpoch) * Math.PI / 180), AngularUnit.Degree);
            // Built as 23 degrees, 26 minutes and a seconds term: 23 + (26 + seconds/60)/60
            // degrees. The seconds term decreases slowly with T.
            Angle AverageEclipticObliquity = new Angle(23 + (26 + (21.448 - JulianCenturiesSinceEpoch * (46.815 + JulianCenturiesSinceEpoch * (0.00059 - JulianCenturiesSinceEpoch * 0.001813))) / 60) / 60, AngularUnit.Degree);
            // The same 125.04 − 1934.136·T angle adds a small cosine correction to the obliquity.
            Angle EclipticObliquity = new Angle(AverageEclipticObliquity.Degree + 0.00256 * Math.Cos((125.04 - 1934.136 * JulianCenturiesSinceEpoch) * Math.PI / 180), AngularUnit.Degree);
            // This is tan²(ε/2). It is used twice in the equation-of-time series and once squared.
            double HalfObliquityTangentSquared = Math.Tan(EclipticObliquity.Radian / 2) * Math.Tan(EclipticObliquity.Radian / 2);
            // The series gives radians, and 720/π converts them to minutes because π radians is
            // twelve hours. For example, 0.01 rad becomes about 2.29 minutes.
            double EquationOfTime = 720 * (HalfObliquityTangentSquared * Math.Sin(2 * MeanSunLongitude.Radian) - 2 * EarthOrbitEccentricity * Math.Sin(MeanSunAnomaly.Radian) + 4 * EarthOrbitEccentricity * HalfObliquityTangentSquared * Math.Sin(MeanSunAnomaly.Radian) * Math.Cos(2 * MeanSunLongitude.Radian) - 0.5 * Math.Pow(HalfObliquityTangentSquared, 2) * Math.Sin(4 * MeanSunLongitude.Radian) - 1.25 * Math.Pow(EarthOrbitEccentricity, 2) * Math.Sin(2 * MeanSunAnomaly.Radian)) / Math.PI;

            // Minutes past local midnight in true solar time: clock minutes, plus the equation of
            // time, plus 4 minutes per degree of longitude, minus 60 per zone hour. For example,
            // at 12:00 with longitude 120 and TimeSector 8, this gives 720 + 480 − 480 + EoT. A
            // negative remainder moves the result into the previous day below.
            double TimeOffset = (DateClock.TimeOfDay.TotalMinutes + EquationOfTime + 4 * Output.Longitude.Degree - 60 * Output.TimeSector) % 1440;
            // Starts from midnight of the civil date and adds the solar offset. Any seconds in
            // DateClock survive only through TotalMinutes.
            Output.ApparentSolarTime = new DateTime(DateClock.Year, DateClock.Month, DateClock.Day).AddMinutes(TimeOffset);
            // Zero at solar noon, negative before it and ±π at midnight. For example, 09:00 solar
            // time gives (540 − 720)·π/720 = −π/4, or −45°.
            Output.HourAngle = new Angle((Output.ApparentSolarTime.TimeOfDay.TotalMinutes - 720) * Math.PI / 720, AngularUnit.Radian);
            Output.SolarDeclination = new Angle(Math.Asin(Math.Sin(SunTrueLongitude.Radian) * Math.Sin(EclipticObliquity.Radian)), AngularUnit.Radian);
            Output.SolarElevation = new Angle(Math.Asin(Math.Sin(Output.SolarDeclination.Radian) * Math.Sin(Output.Latitude.Radian) + Math.Cos(Output.SolarDeclination.Radian) * Math.Cos(Output.Latitude.Radian) * Math.Cos(Output.HourAngle.Radian)), AngularUnit.Radian);
            Output.SolarZenith = new Angle(90 - Output.SolarElevation.Degree, AngularUnit.Degree);
            // The arccosine gives the sun's bearing from north in 0..π, without telling east from
            // west.
            double AzimuthAngle = Math.Acos((Math.Sin(Output.SolarDeclination.Radian) * Math.Cos(Output.Latitude.Radian) - Math.Cos(Output.SolarDeclination.Radian) * Math.Sin(Output.Latitude.Radian) * Math.Cos(Output.HourAngle.Radian)) / Math.Cos(Output.SolarElevation.Radian));
            // A non-negative hour angle means afternoon, so the bearing is mirrored to the western
            // half as 2π minus the angle.
            Output.SolarAzimuth = new Angle(Output.HourAngle.Radian >= 0 ? 2 * Math.PI - AzimuthAngle : AzimuthAngle, AngularUnit.Radian);
            // Folds bearings into −180..180: 270 becomes −90. East (morning) is positive and west
            // (afternoon) is negative, and the panel azimuth is compared in this same convention.
            Output.SolarAzimuth = new Angle(Output.SolarAzimuth.Degree > 180 ? Output.SolarAzimuth.Degree - 360 : Output.SolarAzimuth.Degree, AngularUnit.Degree);

            // Air mass grows as the zenith angle grows. With k = 6371/9, the formula gives
            // √((k·cos z)² + 2k + 1) − k·cos z. At z = 0 this is (k + 1) − k = 1.
            Output.AirMass = new Number(Math.Sqrt(Math.Pow(6371 * Math.Cos(Output.SolarZenith.Radian) / 9, 2) + 2 * 6371 / 9.0 + 1) - 6371 * Math.Cos(Output.SolarZenith.Radian) / 9, NumberRange.Real);
            // Seasonal sine models over the day within the 365.25-day cycle. Flux swings between
            // 1085 and 1235, optical depth between 0.139 and 0.209, and the diffuse factor between
            // 0.055 and 0.135.
            double ApparentExtraterrestrialFlux = 1160 + 75 * Math.Sin(2 * Math.PI * (DaysSinceEpoch - 273.5) / 365.25);
            double OpticalDepth = 0.174 + 0.035 * Math.Sin(2 * Math.PI * (DaysSinceEpoch - 98.5) / 365.25);
            double SkyDiffuseFactor = 0.095 + 0.04 * Math.Sin(2 * Math.PI * (DaysSinceEpoch - 98.5) / 365.25);

            // Number keeps only the magnitude, so negative or NaN input loses its sign or stays
            // unavailable. A sun at or below the horizon gives no beam, so no radiation at all.
            Output.SolarBeamRadiation = new Number(Output.SolarElevation.Radian > 0 ? ApparentExtraterrestrialFlux * Math.Exp(-1 * OpticalDepth * Output.AirMass.Magnitude) : 0, NumberRange.Real);
            // Sky-diffuse and ground-reflected parts are both scaled from the beam, so they are
            // zero whenever the beam is.
            Output.SolarDiffusedRadiation = new Number(Output.SolarBeamRadiation.Magnitude * SkyDiffuseFactor, NumberRange.Real);
            // The reflected part combines the beam's horizontal share, sin of the elevation, with
            // the diffuse factor, all scaled by the ground reflectance.
            Output.SolarReflectedRadiation = new Number(Output.SolarBeamRadiation.Magnitude * Output.Reflectance * (Math.Sin(Output.SolarElevation.Radian) + SkyDiffuseFactor), NumberRange.Real);
            // Total irradiance on a horizontal surface, the reference for the efficiency
            // percentages below.
            Output.SolarIrradiance = new Number(Output.SolarBeamRadiation.Magnitude + Output.SolarDiffusedRadiation.Magnitude + Output.SolarReflectedRadiation.Magnitude, NumberRange.Real);

            double TiltCosine = 0;
            // Tracking: 0 is fixed, 1 is single-axis and 2 is dual-axis. Any other value leaves
            // ModularBeamRadiation null, and the sums below then throw.
            switch (Output.Tracking)
            {
                case 0:
                    // Fixed panel: the beam is scaled by the cosine of the angle between the sun
                    // and the panel normal. It is clamped at 0 when the sun is behind the panel
                    // plane.
                    Output.ModularBeamRadiation = new Number(Output.SolarBeamRadiation.Magnitude * Math.Max(0, Math.Cos(Output.SolarElevation.Radian) * Math.Sin(Output.PanelTilt.Radian) * Math.Cos(Output.PanelAzimuth.Radian - Output.SolarAzimuth.Radian) + Math.Sin(Output.SolarElevation.Radian) * Math.Cos(Output.PanelTilt.Radian)), NumberRange.Real);
                    TiltCosine = Math.Cos(Output.PanelTilt.Radian);
                    break;
                case 1:
                    Output.ModularBeamRadiation = new Number(Output.SolarBeamRadiation.Magnitude * Math.Cos(Output.SolarDeclination.Radian), NumberRange.Real);
                    // For single-axis tracking, the effective tilt used in the sky-view factors is
                    // zenith plus declination.
                    TiltCosine = Math.Cos(Output.SolarZenith.Radian + Output.SolarDeclination.Radian);
                    break;
                case 2:
                    // Dual-axis tracking faces the sun, so the same Number instance as the
                    // horizontal beam is reused.
                    Output.ModularBeamRadiation = Output.SolarBeamRadiation;
                    TiltCosine = Math.Cos(Output.SolarZenith.Radian);
                    break;
            }
            // Isotropic sky-view factors: the panel sees (1 + cos β)/2 of the sky and (1 − cos
            // β)/2 of the ground. A flat panel (cos 1) gets all the diffuse light and no reflected
            // light. A vertical panel (cos 0) gets half of each.
            Output.ModularDiffusedRadiation = new Number(Output.SolarDiffusedRadiation.Magnitude * 0.5 * (1 + TiltCosine), NumberRange.Real);
            Output.ModularReflectedRadiation = new Number(Output.SolarReflectedRadiation.Magnitude * 0.5 * (1 - TiltCosine), NumberRange.Real);
            Output.ModularIrradiance = new Number(Output.ModularBeamRadiation.Magnitude + Output.ModularDiffusedRadiation.Magnitude + Output.ModularReflectedRadiation.Magnitude, NumberRange.Real);

            // Module-plane irradiance as a percent of horizontal. With the sun below the horizon,
            // SolarIrradiance is 0, and 0/0 yields NaN in double arithmetic.
            Output.RawEfficiency = new Number(Output.ModularIrradiance.Magnitude * 100 / Output.SolarIrradiance.Magnitude, NumberRange.Real);
            // Efficiencies are stored as percents. For example, 800 × 0.20 × 0.95 = 152 for a 20 %
            // panel behind a 95 % converter.
            Output.DCIrradiance = new Number(Output.ModularIrradiance.Magnitude * (Output.PanelEfficiency / 100) * (Output.DCDCEfficiency / 100), NumberRange.Real);
            Output.ACIrradiance = new Number(Output.ModularIrradiance.Magnitude * (Output.PanelEfficiency / 100) * (Output.DCACEfficiency / 100), NumberRange.Real);
            // Scaling by area gives total output. Continuing the example, 152 × 10 = 1520 for an
            // area of 10.
            Output.DCOutput = new Number(Output.DCIrradiance.Magnitude * Output.Area, NumberRange.Real);
            Output.ACOutput = new Number(Output.ACIrradiance.Magnitude * Output.Area, NumberRange.Real);
            Output.DCEfficiency = new Number(Output.DCIrradiance.Magnitude * 100 / Output.SolarIrradiance.Magnitude, NumberRange.Real);
            Output.ACEfficiency = new Number(Output.ACIrradiance.Magnitude * 100 / Output.SolarIrradiance.Magnitude, NumberRange.Real);

            return Output;
        }

        /// <summary>
        /// Whole days plus the time of day as a fraction, all truncated toward zero, so offsets
        /// before the epoch count back by the same parts. Factoring is an optional bias.
        /// </summary>
        private double JulianDaysSinceEpoch(DateTime DateClock, DateTime EpochDate, double Factoring = 0.0)
        {
            TimeSpan Offset = new TimeSpan(DateClock.Ticks - EpochDate.Ticks);
            // Each part of the TimeSpan is truncated, and milliseconds are dropped. For example, 1
            // day 6 h 0 min 30 s gives 1 + 0.25 + 0 + 30/86400.
            return Factoring + Offset.Days + Offset.Hours / 24.0 + Offset.Minutes / 1440.0 + Offset.Seconds / 86400.0;
        }
    }
}
