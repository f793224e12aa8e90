using System;
using Xamarin.Forms.Xaml;
namespace Solar {
	//:=> Configure: User Guide
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class Others_UserGuide {
		//:=> Initialisation: Initialise
		public Others_UserGuide () {
			// This must run first, because it creates GuidePicker, ButtonPanel and InfoPanel, and
			// the rest of the constructor uses them. The XAML already selects index 0 before the
			// code below picks a source for the index. CurrentPage is read by its first character,
			// so it must hold at least one character or the indexer throws. Only a leading 'B'
			// counts as the dialog case, where the close button is shown.
			InitializeComponent ();

			//:=> Initialisation: Services
			Application_Others_UserGuide o_user_guide = new Application_Others_UserGuide ();

			//:=> Load Check: Check if this page is being view from Home Page or as a standalone page.
			if (Package.Options.Core.CurrentPage [0] == 'B') {
				//:=> Display: Electrical and Electronic Engineering details
				GuidePicker.SelectedIndex = 0;

				//:=> Display: Close Button
				ButtonPanel.IsVisible = true;
			} else {
				//:=> Display: Stored data
				GuidePicker.SelectedIndex = o_user_guide.UserGuide;

				//:=> Display: Close Button
				ButtonPanel.IsVisible = false;
			}
		}

		//:=> Event: Guide Picker Index Changed
		private async void GuidePicker_SelectedIndexChanged (object sender, EventArgs e) {
			//:=> Display: Progress Ring
			Package.ProgressRing.IsActive = true;
			// The short delay hands control back to the UI thread so the progress ring can draw
			// before the panel is cleared and rebuilt. Electrical() then runs synchronously on the
			// same thread, so without this pause the ring could turn on and off with no visible
			// frame. Any selection change that arrives during the pause starts a second rebuild.
			// Each rebuild clears InfoPanel first, so the panel never holds two copies.
			await System.Threading.Tasks.Task.Delay (100);

			//:=> Clear: Info Panel
			InfoPanel.Children.Clear ();

			//:=> Save: Electronic and Electrical Guide
			Application_Others_UserGuide o_user_guide = new Application_Others_UserGuide ();
			// Every index change is written back to storage as soon as it happens, including
			// changes made by the constructor. In the dialog case, that means forcing 0 can
			// replace the stored choice. The stored value is passed through unchecked, so -1 or
			// any index without a matching branch is stored as it is. Such an index also leaves
			// InfoPanel empty, because it was cleared above and only index 0 builds content.
			o_user_guide.UserGuide = GuidePicker.SelectedIndex;

			//:=> Options: Electrical
			if (GuidePicker.SelectedIndex == 0) {
				//:=> Build: Electrical
				Electrical ();
			}
			
			//:=> Display: Detail(s)
			Package.ProgressRing.IsActive = false;
		}

		#region Components
		#region Page Views
		//:=> Function: Electrical
		public void Electrical () {
			//:=> View: Model
			Template_HeaderDetail T_HeaderDetail = new Template_HeaderDetail {
				//:=> Text: Title
				Title_Text = "Solar Calculator",
				//:=> Text: Description
				Description_Text = "Performance of Solar Photovoltaic Systems"
			};

			//:=> View: Model
			Template_HeaderDetail T_Constants_Factoring_1 = new Template_HeaderDetail {
				//:=> Text: Title
				Title_Text = "Constants and Factoring",
				//:=> Font: Title
				Title_FontAttributes = Xamarin.Forms.FontAttributes.Italic,

				//:=> Animation: Clear
				ClearAnimation = true
			};

			//:=> Validation: Header
			T_Constants_Factoring_1.Header = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Symbol
				Text = "-",
				//:=> Text: Alignment
				HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End
			};

			//:=> Validation: Detail
			T_Constants_Factoring_1.Detail = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Detail
				Text = "Data pertaining to solar angles are computed based on the U.S. Department of Commerce - National " +
					   "Oceanic and Atmospheric Administration - NOAA Solar Calculator."
			};

			//:=> Validation: Header
			T_Constants_Factoring_1.Header = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Symbol
				Text = "-",
				//:=> Text: Alignment
				HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End
			};

			//:=> Validation: Detail
			T_Constants_Factoring_1.Detail = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Detail
				Text = "Data pertaining to solar irradiance are computed based on ASHRAE Clear Sky Model."
			};

			//:=> Validation: Header
			T_Constants_Factoring_1.Header = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Symbol
				Text = "-",
				//:=> Text: Alignment
				HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End
			};

			//:=> Validation: Detail
			T_Constants_Factoring_1.Detail = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Detail
				Text = "Results shown have no regards for Earth's rotational velocity."
			};

			//:=> Validation: Header
			T_Constants_Factoring_1.Header = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Symbol
				Text = "-",
				//:=> Text: Alignment
				HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End
			};

			//:=> Validation: Detail
			T_Constants_Factoring_1.Detail = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Detail
				Text = "Results shown have no regards for weather conditions."
			};

			//:=> Validation: Header
			T_Constants_Factoring_1.Header = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Symbol
				Text = "-",
				//:=> Text: Alignment
				HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End
			};

			//:=> Validation: Detail
			T_Constants_Factoring_1.Detail = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Detail
				Text = "Results shown have no regards for any lunar or solar activities."
			};

			//:=> Validation: Insert
			T_HeaderDetail.Insert = T_Constants_Factoring_1;

			//:=> View: Model
			Template_HeaderDetail T_Units_Representation_1 = new Template_HeaderDetail {
				//:=> Text: Title
				Title_Text = "Units and Representation",
				//:=> Font: Title
				Title_FontAttributes = Xamarin.Forms.FontAttributes.Italic,

				//:=> Animation: Clear
				ClearAnimation = true
			};

			//:=> Validation: Header
			T_Units_Representation_1.Header = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Symbol
				Text = "-",
				//:=> Text: Alignment
				HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End
			};

			//:=> Validation: Detail
			T_Units_Representation_1.Detail = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Detail
				Text = "Equation of Time is represented in terms of minute."
			};

			//:=> Validation: Header
			T_Units_Representation_1.Header = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Symbol
				Text = "-",
				//:=> Text: Alignment
				HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End
			};

			//:=> Validation: Detail
			T_Units_Representation_1.Detail = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Detail
				Text = "Declination, Elevation, Azimuth and Hour Angle are represented in terms of degree."
			};

			//:=> Validation: Header
			T_Units_Representation_1.Header = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Symbol
				Text = "-",
				//:=> Text: Alignment
				HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End
			};

			//:=> Validation: Detail
			T_Units_Representation_1.Detail = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Detail
				Text = "Air Mass is represented in terms of an absolute value."
			};

			//:=> Validation: Header
			T_Units_Representation_1.Header = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Symbol
				Text = "-",
				//:=> Text: Alignment
				HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End
			};

			//:=> Validation: Detail
			T_Units_Representation_1.Detail = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Detail
				Text = "Solar Irradiance, Modular Irradiance, DC Irradiance and AC Irradiance are represented in terms of watt per squared metre."
			};

			//:=> Validation: Header
			T_Units_Representation_1.Header = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Symbol
				Text = "-",
				//:=> Text: Alignment
				HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End
			};

			//:=> Validation: Detail
			T_Units_Representation_1.Detail = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Detail
				Text = "Solar Intensity and Output Intensity are represented in terms of joule per squared metre."
			};

			//:=> Validation: Header
			T_Units_Representation_1.Header = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Symbol
				Text = "-",
				//:=> Text: Alignment
				HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End
			};

			//:=> Validation: Detail
			T_Units_Representation_1.Detail = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Detail
				Text = "DC Output and AC Output are represented in terms of watt."
			};

			//:=> Validation: Header
			T_Units_Representation_1.Header = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Symbol
				Text = "-",
				//:=> Text: Alignment
				HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End
			};

			//:=> Validation: Detail
			T_Units_Representation_1.Detail = new Xamarin.Forms.Label {
				//:=> Alignment: Text Vertical Alignment				
				VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
				//:=> Text: Detail
				Text = "Effective Efficiency, Solar-Modular Intensity Efficiency, DC Efficiency and AC Efficiency are represented in terms of percentage."
			};

			//:=> Validation: Insert
			T_HeaderDetail.Insert = T_Units_Representation_1;

			//:=> Display: Detail(s)
			InfoPanel.Children.Add (T_HeaderDetail);
		}
		#endregion

		#region Control Views (Buttons and Other Triggers)
		//:=> Close Button
		private async void CloseButton_Click (object sender, EventArgs e) {
			//:=> Modal Page: Close
			IsVisible = false;

			//:=> Display: Progress Ring
			Package.ProgressRing.IsActive = true;
			// The page is hidden first and then yields briefly so the ring can appear before the
			// modal pop starts. The ring is switched off only after PopModalAsync completes, so it
			// covers the whole transition. This handler assumes the page was pushed modally. Its
			// button is only visible in the constructor's 'B' branch, which is the dialog case.
			await System.Threading.Tasks.Task.Delay (100);

			//:=> Instance: Initial Page
			await Navigation.PopModalAsync ();

			//:=> Display: Progress Ring
			Package.ProgressRing.IsActive = false;
		}
		#endregion
		#endregion
	}
}
