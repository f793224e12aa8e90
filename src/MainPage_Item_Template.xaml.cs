/*
 * Shows one stored item as a card whose top panel opens an editable list of its settings, and
 * writes edited values back to that item. The constructor stores its inputs and starts Load, which
 * reads the lock state and makes a double tap on TopPanel open the panel. The first opening builds
 * twelve Template_CommandValue rows in InfoPanel in a fixed order, and Save uses that same row
 * index to pick which property to check and write. The lock flag stops Save and trims the advanced
 * menu, and for solar items it is copied onto the item's LockButton.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solar
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MainPage_Item_Template : ContentView
	{
		/// <summary>
		/// Shared item wrapper; for EEE_Solar items its Item is read as an Electrical_Solar_Item.
		/// </summary>
		private Application_IO_Information Information { get; }
		private bool IsLocked { get; set; } = false;
		private ItemType ItemCAT { get; set; } = ItemType.Unknown;
		/// <summary>
		/// When false, the advanced button shows only a notice instead of the action sheet.
		/// </summary>
		private bool IsAdvanced { get; set; } = true;

		public MainPage_Item_Template(Application_IO_Information Information, ItemType ItemCAT, string Description, bool IsAdvanced)
		{
			InitializeComponent();

			this.Information = Information;
			this.ItemCAT = ItemCAT;
			// The parameter hides the XAML element of the same name, so this. is needed to reach
			// the label.
			this.Description.Text = Description;
			this.IsAdvanced = IsAdvanced;

			// Load is async void and not awaited, so the constructor returns before the lock state
			// and the double tap are set up.
			Load();
		}

		private async void Load()
		{
			LoadingIndicator.IsRunning = true;
			// The short delay lets the loading indicator draw before the remaining work runs.
			await Task.Delay(100);

			if (ItemCAT == ItemType.EEE_Solar)
			{
				Electrical_Solar_Item DeviceInformation = Information.Item as Electrical_Solar_Item;
				IsLocked = DeviceInformation.LockButton;
			}
			// Picks one of two icon code points, the higher one when locked; LockButton_Click uses
			// the same expression, so keep the two in step.
			LockButton.Text = char.ConvertFromUtf32(IsLocked ? 0xF0341 : 0xF0340);

			TapGestureRecognizer TapGesture = new TapGestureRecognizer() { NumberOfTapsRequired = 2 };
			TapGesture.Tapped += TopPanel_DoubleTapped;

			TopPanel.GestureRecognizers.Add(TapGesture);

			LoadingIndicator.IsRunning = false;
		}

		/// <summary>
		/// CountId is the row's index in InfoPanel, in the order TopPanel_DoubleTapped adds rows.
		/// Returns true only when the row passes its check and the value is written. It returns
		/// false when the index is out of range (including before any rows exist), when locked, for
		/// non-solar items, or when the check fails. Example: CountId 4 with text 45 passes the
		/// Real range -90..90 and sets Latitude to 45.
		/// </summary>
		public bool Save(int CountId)
		{
			if (CountId < InfoPanel.Children.Count && !IsLocked)
			{
				Template_CommandValue Ele = InfoPanel.Children[CountId] as Template_CommandValue;

				if (ItemCAT == ItemType.EEE_Solar)
				{
					Electrical_Solar_Item DeviceInformation = Information.Item as Electrical_Solar_Item;

					switch (CountId)
					{
						case 0:
							// The second argument is false only in cases 6 and 10, the two rows
							// converted with ToInt32; all other rows convert to double.
							if (Package.Options.IO.Tools.Update_DataStorage(Ele, true, NumberRange.ZeroPositive, null))
							{
								DeviceInformation.Area = Convert.ToDouble(Ele.CommandValue);
								return true;
							}
							break;
						case 1:
						case 2:
						case 3:
							// The three efficiency rows share one 0 to 100 check, then the inner
							// switch picks the property.
							if (Package.Options.IO.Tools.Update_DataStorage(Ele, true, NumberRange.ZeroPositive, new Bounds(0, 100)))
							{
								switch (CountId)
								{
									case 1:
										DeviceInformation.PanelEfficiency = Convert.ToDouble(Ele.CommandValue);
										return true;
									case 2:
										DeviceInformation.DCDCEfficiency = Convert.ToDouble(Ele.CommandValue);
										return true;
									case 3:
										DeviceInformation.DCACEfficiency = Convert.ToDouble(Ele.CommandValue);
										return true;
								}
							}
							break;
						case 4:
							if (Package.Options.IO.Tools.Update_DataStorage(Ele, true, NumberRange.Real, new Bounds(-90, 90)))
							{
								DeviceInformation.Latitude = Convert.ToDouble(Ele.CommandValue);
								return true;
							}
							break;
						case 5:
							if (Package.Options.IO.Tools.Update_DataStorage(Ele, true, NumberRange.Real, new Bounds(-180, 180)))
							{
								DeviceInformation.Longitude = Convert.ToDouble(Ele.CommandValue);
								return true;
							}
							break;
						case 6:
							if (Package.Options.IO.Tools.Update_DataStorage(Ele, false, NumberRange.Real, new Bounds(-12, 12)))
							{
								DeviceInformation.TimeSector = Convert.ToInt32(Ele.CommandValue);
								return true;
							}
							break;
						case 7:
							if (Package.Options.IO.Tools.Update_DataStorage(Ele, true, NumberRange.ZeroPositive, new Bounds(0, 90)))
							{
								DeviceInformation.Tilt = Convert.ToDouble(Ele.CommandValue);
								return true;
							}
							break;
						case 8:
							if (Package.Options.IO.Tools.Update_DataStorage(Ele, true, NumberRange.ZeroPositive, new Bounds(-360, 360)))
							{
								DeviceInformation.Azimuth = Convert.ToDouble(Ele.CommandValue);
								return true;
							}
							break;
						case 9:
							if (Package.Options.IO.Tools.Update_DataStorage(Ele, true, NumberRange.ZeroPositive, new Bounds(0, double.MaxValue)))
							{
								DeviceInformation.Reflectance = Convert.ToDouble(Ele.CommandValue);
								return true;
							}
							break;
						case 10:
							if (Package.Options.IO.Tools.Update_DataStorage(Ele, false, NumberRange.ZeroPositive, new Bounds(0, int.MaxValue)))
							{
								DeviceInformation.Tracking = Convert.ToInt32(Ele.CommandValue);
								return true;
							}
							break;
						case 11:
							// No check runs here: only the exact text True gives true, which
							// matches bool.ToString used when the row was built.
							DeviceInformation.Available = Ele.CommandValue == "True";
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Runs with the progress ring on and always turns it off at the end, whichever branch is
		/// taken.
		/// </summary>
		private async void AdvancedButton_Click(object sender, EventArgs e)
		{
			Package.ProgressRing.IsActive = true;
			await Task.Delay(100);

			// The alert is not awaited, so the ring is cleared straight away.
			if (!IsAdvanced)
				Package.Options.Core.DisplayAlert("Notice", "Advanced Functions are not available when in a Dialogue.", "OK");
			else
			{
				string Command = "";

				if (ItemCAT == ItemType.EEE_Solar)
				{
					// While locked, location lookup and removal are left out, so a locked item's
					// values and existence stay unchanged.
					if (!IsLocked)
						Command = await Package.Options.Core.DisplayActionSheet("Advanced Functions", "Close", "", new string[] { "Retrieve Current Location", "View Performance on Demand", "Duplicate Item", "Remove Item" });
					else
						Command = await Package.Options.Core.DisplayActionSheet("Advanced Functions", "Close", "", new string[] { "View Performance on Demand", "Duplicate Item" });
				}
				else
				{
					if (IsLocked)
						Command = await Package.Options.Core.DisplayActionSheet("Advanced Functions", "Close", "", new string[] { "Duplicate Item" });
					else
						Command = await Package.Options.Core.DisplayActionSheet("Advanced Functions", "Close", "", new string[] { "Duplicate Item", "Remove Item" });
				}

				// Close or any unlisted reply matches no case and does nothing.
				switch (Command)
				{
					case "Retrieve Current Location":
						// Passes the command text as sender so TopPanel_DoubleTapped takes its
						// location branch.
						TopPanel_DoubleTapped(Command, new EventArgs());
						break;
					case "View Performance on Demand":
						Package.Options.Core.PushPage(new Electrical_Solar_SimulateDemand(Information));
						break;
					case "Duplicate Item":
						new MainPage_Item_Add().Add(ItemCAT, Information.Item);
						break;
					case "Remove Item":
						// Refresh after Remove makes the page redraw without this card.
						Information.Remove();
						Package.Options.Core.Refresh();
						break;
				}
			}
			Package.ProgressRing.IsActive = false;
		}

		private async void TopPanel_DoubleTapped(object sender, EventArgs e)
		{
			// Rows are built only on the first open; later taps just toggle visibility, so rows
			// keep their edited text.
			if (InfoPanel.Children.Count == 0)
			{
				LoadingIndicator.IsRunning = true;
				await Task.Delay(100);

				if (ItemCAT == ItemType.EEE_Solar)
				{
					Electrical_Solar_Item DeviceInformation = Information.Item as Electrical_Solar_Item;

					// The index argument and the order of these Add calls must match the cases in
					// Save; ClassId holds the property name.
					InfoPanel.Children.Add(new Template_CommandValue(this, DeviceInformation.Area.ToString(), ItemCAT, UIType.TextBox, 0, "Total Panel Area (m²)") { ClassId = "Area" });
					InfoPanel.Children.Add(new Template_CommandValue(this, DeviceInformation.PanelEfficiency.ToString(), ItemCAT, UIType.TextBox, 1, "Panel Efficiency (%)") { ClassId = "PanelEfficiency" });
					InfoPanel.Children.Add(new Template_CommandValue(this, DeviceInformation.DCDCEfficiency.ToString(), ItemCAT, UIType.TextBox, 2, "Buck-Boost Efficiency (%)") { ClassId = "DCDCEfficiency" });
					InfoPanel.Children.Add(new Template_CommandValue(this, DeviceInformation.DCACEfficiency.ToString(), ItemCAT, UIType.TextBox, 3, "Inverter Efficiency (%)") { ClassId = "DCACEfficiency" });
					InfoPanel.Children.Add(new Template_CommandValue(this, DeviceInformation.Latitude.ToString(), ItemCAT, UIType.TextBox, 4, "Latitude (°)") { ClassId = "Latitude" });
					InfoPanel.Children.Add(new Template_CommandValue(this, DeviceInformation.Longitude.ToString(), ItemCAT, UIType.TextBox, 5, "Longitude (°)") { ClassId = "Longitude" });
					InfoPanel.Children.Add(new Template_CommandValue(this, DeviceInformation.TimeSector.ToString(), ItemCAT, UIType.TextBox, 6, "Time Zone") { ClassId = "TimeSector" });
					InfoPanel.Children.Add(new Template_CommandValue(this, DeviceInformation.Tilt.ToString(), ItemCAT, UIType.TextBox, 7, "Panel Tilt (°)") { ClassId = "Tilt" });
					InfoPanel.Children.Add(new Template_CommandValue(this, DeviceInformation.Azimuth.ToString(), ItemCAT, UIType.TextBox, 8, "Panel Azimuth (°)") { ClassId = "Azimuth" });
					InfoPanel.Children.Add(new Template_CommandValue(this, DeviceInformation.Reflectance.ToString(), ItemCAT, UIType.TextBox, 9, "Reflectance") { ClassId = "Reflectance" });
					InfoPanel.Children.Add(new Template_CommandValue(this, DeviceInformation.Tracking.ToString(), ItemCAT, UIType.ComboBox, 10, "Tracking") { ClassId = "Tracking" });
					InfoPanel.Children.Add(new Template_CommandValue(this, DeviceInformation.Available.ToString(), ItemCAT, UIType.ToggleSwitch, 11, "Availability") { ClassId = "Available" });
				}
				LoadingIndicator.IsRunning = false;
			}

			// A gesture sender does not give this text, so only the call from AdvancedButton_Click
			// reaches the location branch.
			if (sender.ToString() == "Retrieve Current Location")
			{
				LoadingIndicator.IsRunning = true;
				await Task.Delay(100);

				// The located degrees go into rows 4 and 5, the latitude and longitude rows; this
				// path does not call Save.
				GeoReply Locate = await Package.Options.Geography.LocateDevice();
				(InfoPanel.Children[4] as Template_CommandValue).CommandOverwrite = Locate.Position.Latitude.Degree.ToString();
				(InfoPanel.Children[5] as Template_CommandValue).CommandOverwrite = Locate.Position.Longitude.Degree.ToString();

				// Forced visible rather than toggled, so the new coordinates are always on show.
				InfoPanel.IsVisible = true;
				LoadingIndicator.IsRunning = false;
			}
			else
				InfoPanel.IsVisible = !InfoPanel.IsVisible;
		}

		private void LockButton_Click(object sender, EventArgs e)
		{
			// Flips the lock, updates the icon, and for solar items stores the new state on the
			// item so Load can read it back.
			IsLocked = !IsLocked;
			LockButton.Text = char.ConvertFromUtf32(IsLocked ? 0xF0341 : 0xF0340);

			if (ItemCAT == ItemType.EEE_Solar)
			{
				Electrical_Solar_Item DeviceInformation = Information.Item as Electrical_Solar_Item;
				DeviceInformation.LockButton = IsLocked;
			}
		}
	}
}
