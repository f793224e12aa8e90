/*
 * Shows solar position, radiation and power figures for one item, either for a date and time the
 * user picks or refreshed on a timer. The constructor takes the item, seeds the pickers with the
 * current moment, restores the automatic switch from settings, and then either starts the timer or
 * computes once for the picked moment. Every path ends in Compute, which asks the item for an
 * output and rebuilds the info panel as label pairs. Timer ticks arrive off the UI thread and are
 * sent back to the main thread, and closing stops the timer before the modal page is popped.
 */
using System;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solar {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Electrical_Solar_SimulateDemand : ContentPage {
		/// <summary>
		/// Set once from the constructor's `as` cast, so Information.Item must be an
		/// Electrical_Solar_Item; otherwise this is null and each Compute call would throw.
		/// </summary>
		Electrical_Solar_Item Item { get; }
		/// <summary>
		/// Joins the calendar day from DemandDate with the hours, minutes and seconds from
		/// DemandTime; milliseconds are dropped and the result has DateTimeKind.Unspecified.
		/// </summary>
		DateTime SelectedDateClock => new DateTime (
			DemandDate.Date.Year,
			DemandDate.Date.Month,
			DemandDate.Date.Day,
			DemandTime.Time.Hours,
			DemandTime.Time.Minutes,
			DemandTime.Time.Seconds
		);
		/// <summary>
		/// Holds the Automatic flag, which is read once at construction and written back whenever
		/// the switch is toggled.
		/// </summary>
		Electrical_Solar_Settings Settings { get; } = new Electrical_Solar_Settings ();
		/// <summary>
		/// Owns the recurring Timer; it is terminated when the switch is turned off and when the
		/// page closes.
		/// </summary>
		TimerMaker RecurrenceTimer { get; set; } = new TimerMaker ();
		public Electrical_Solar_SimulateDemand (Application_IO_Information Information) {
			InitializeComponent ();
			Item = Information.Item as Electrical_Solar_Item;
			// Seeds both pickers with the current local time, so a manual Compute right after
			// opening shows the present moment.
			DemandDate.Date = DateTime.Now.Date;
			DemandTime.Time = DateTime.Now.TimeOfDay;
			// The saved state is applied before the Toggled handler is attached, so restoring it
			// does not fire ToggleSwitch_Toggled or start the timer a second time.
			AutomaticSwitch.IsToggled = Settings.Automatic;
			AutomaticSwitch.UI.Toggled += ToggleSwitch_Toggled;
			AutomaticSwitch.Load ();
			// Only one path runs here: automatic mode computes from the item's own clock, while
			// manual mode computes from the picker values.
			if (AutomaticSwitch.IsToggled) StartAutomatic ();
			else Compute (SelectedDateClock);
		}
		/// <summary>
		/// Manual recompute for whatever date and time the pickers currently hold.
		/// </summary>
		void ComputeButton_Clicked (object sender, EventArgs e) {
			Compute (SelectedDateClock);
		}
		void ToggleSwitch_Toggled (object sender, ToggledEventArgs e) {
			// Persists the new state first, then starts or stops the recurring updates to match
			// it.
			Settings.Automatic = AutomaticSwitch.IsToggled;
			if (AutomaticSwitch.IsToggled) StartAutomatic ();
			else RecurrenceTimer.Terminate ();
		}
		/// <summary>
		/// Timer callback that runs on a thread-pool thread, so Compute is queued onto the main
		/// thread because it replaces UI labels.
		/// </summary>
		void Operate (object state) {
			// The moment is UTC shifted by Item.TimeSector hours; for example, a TimeSector of 5.5
			// turns 06:00 UTC into 11:30.
			Device.BeginInvokeOnMainThread (() => Compute (DateTime.UtcNow.AddHours (Item.TimeSector)));
		}
		void StartAutomatic () {
			// Computes once at once so the panel is filled before the first timer callback.
			Compute (Item.LocalTime);
			// A due time of 0 fires the first tick right away, and a period of 2000 ms repeats it
			// every two seconds until Terminate is called.
			RecurrenceTimer.Clock = new Timer (Operate, RecurrenceTimer, 0, 2000);
		}
		/// <summary>
		/// Replaces the whole panel on each call: after Clear, labels are assigned in
		/// Header-then-Detail order, one pair per figure, in a fixed display sequence.
		/// </summary>
		void Compute (DateTime DateClock) {
			Electrical_Solar_Output SolarOutput = Item.Compute (DateClock);
			InfoPanel.Clear ();
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Civil Time" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = $"{SolarOutput.CivilTime}" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Apparent Solar Time" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = $"{SolarOutput.ApparentSolarTime}" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Equation of Time" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = $"{SolarOutput.EquationOfTime} minutes" };
			// A bare Header with no Detail is placed between groups of figures; the same pattern
			// recurs before the radiation, modular and output groups.
			InfoPanel.Header = new Label ();
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Hour Angle" };
			// Each angle shows its Degree value only when Available is true and falls back to "NA"
			// otherwise; the Magnitude rows below follow the same rule with their own units.
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.HourAngle.Available ? $"{SolarOutput.HourAngle.Degree} °" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Declination Angle" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.SolarDeclination.Available ? $"{SolarOutput.SolarDeclination.Degree} °" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Elevation Angle" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.SolarElevation.Available ? $"{SolarOutput.SolarElevation.Degree} °" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Zenith Angle" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.SolarZenith.Available ? $"{SolarOutput.SolarZenith.Degree} °" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Azimuth Angle" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.SolarAzimuth.Available ? $"{SolarOutput.SolarAzimuth.Degree} °" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Air Mass" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.AirMass.Available ? $"{SolarOutput.AirMass.Magnitude}" : "NA" };
			InfoPanel.Header = new Label ();
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Solar Direct Beam Radiation" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.SolarBeamRadiation.Available ? $"{SolarOutput.SolarBeamRadiation.Magnitude} W/m²" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Solar Diffused Radiation" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.SolarDiffusedRadiation.Available ? $"{SolarOutput.SolarDiffusedRadiation.Magnitude} W/m²" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Solar Reflected Radiation" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.SolarReflectedRadiation.Available ? $"{SolarOutput.SolarReflectedRadiation.Magnitude} W/m²" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Total Solar Radiation" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.SolarIrradiance.Available ? $"{SolarOutput.SolarIrradiance.Magnitude} W/m²" : "NA" };
			InfoPanel.Header = new Label ();
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Modular Direct Beam Radiation" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.ModularBeamRadiation.Available ? $"{SolarOutput.ModularBeamRadiation.Magnitude} W/m²" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Modular Diffused Radiation" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.ModularDiffusedRadiation.Available ? $"{SolarOutput.ModularDiffusedRadiation.Magnitude} W/m²" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Modular Reflected Radiation" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.ModularReflectedRadiation.Available ? $"{SolarOutput.ModularReflectedRadiation.Magnitude} W/m²" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Total Modular Radiation" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.ModularIrradiance.Available ? $"{SolarOutput.ModularIrradiance.Magnitude} W/m²" : "NA" };
			InfoPanel.Header = new Label ();
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "Solar-Modular Efficiency" };
			// The percentage, wattage and efficiency figures are printed exactly as the output
			// object formats them, with no rounding applied here.
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.RawEfficiency.Available ? $"{SolarOutput.RawEfficiency.Magnitude} %" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "DC Output" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.DCOutput.Available ? $"{SolarOutput.DCOutput.Magnitude} W" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "DC Output Efficiency" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.DCEfficiency.Available ? $"{SolarOutput.DCEfficiency.Magnitude} %" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "AC Output" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.ACOutput.Available ? $"{SolarOutput.ACOutput.Magnitude} W" : "NA" };
			InfoPanel.Header = new Label { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "AC Output Efficiency" };
			InfoPanel.Detail = new Label { VerticalOptions = LayoutOptions.Start, Text = SolarOutput.ACEfficiency.Available ? $"{SolarOutput.ACEfficiency.Magnitude} %" : "NA" };
		}
		/// <summary>
		/// Shuts the page down in order: hides it, shows the progress ring, and stops the timer so
		/// that no tick queues a Compute for a page being removed.
		/// </summary>
		async void CloseButton_Click (object sender, EventArgs e) {
			IsVisible = false;
			Package.ProgressRing.IsActive = true;
			RecurrenceTimer.Terminate ();
			// Yields for 100 ms before navigating, giving the hidden page and the active ring a
			// chance to render.
			await System.Threading.Tasks.Task.Delay (100);
			await Navigation.PopModalAsync ();
			// The ring is switched off only after the modal pop has completed.
			Package.ProgressRing.IsActive = false;
		}
	}
}
