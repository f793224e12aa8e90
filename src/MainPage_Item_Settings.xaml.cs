/*
 * Builds an editable list of settings rows for the item chosen in a picker and reads edits back
 * from those rows by position. Picking the first entry fills InfoPanel with Template_CommandValue
 * rows built from a fresh Application_Core_Settings. Each row is given its row index and a ClassId
 * ending in the letter of its field. Save and UpdateColour take that index or an offset and find
 * rows by position in the panel. The buttons switch the shared Package.ProgressRing on and off
 * around opening the app's settings screen or closing this modal page.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage_Item_Settings : ContentPage
    {
        /// <summary>
        /// The settings object whose rows are on screen.
        /// </summary>
        private object Item { get; set; }
        /// <summary>
        /// The kind of item shown, which Save checks before it maps a row index to a property.
        /// </summary>
        private ItemType ItemCAT { get; set; } = ItemType.Unknown;

        public MainPage_Item_Settings()
        {
            InitializeComponent();

            // A picker starts with no selection, so setting index 0 raises the change handler,
            // which builds the first set of rows.
            ItemPicker.SelectedIndex = 0;
        }

        private void ItemPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first keeps each row's index equal to its position in the panel.
            InfoPanel.Children.Clear();

            if (ItemPicker.SelectedIndex == 0)
            {
                Application_Core_Settings s = new Application_Core_Settings();
                ItemCAT = ItemType.Application_Core_Settings;
                InfoPanel.Children.Add(new Template_CommandValue(this, s.StrictMode.ToString(), ItemCAT, UIType.ToggleSwitch, 0, "Strict Mode") { ClassId = "StrictMode" });
                InfoPanel.Children.Add(new Template_CommandValue(this, s.Colour_R.ToString(), ItemCAT, UIType.Slider, 1, "R") { ClassId = "Colour_R" });
                InfoPanel.Children.Add(new Template_CommandValue(this, s.Colour_G.ToString(), ItemCAT, UIType.Slider, 2, "G") { ClassId = "Colour_G" });
                InfoPanel.Children.Add(new Template_CommandValue(this, s.Colour_B.ToString(), ItemCAT, UIType.Slider, 3, "B") { ClassId = "Colour_B" });
                InfoPanel.Children.Add(new Template_CommandValue(this, s.Colour_A.ToString(), ItemCAT, UIType.Slider, 4, "A") { ClassId = "Colour_A" });
                Item = s;
            }
        }

        /// <summary>
        /// Returns true only when CountId is one of rows 0 to 4 while core settings are shown,
        /// after assigning that row's value to a new settings instance.
        /// </summary>
        public bool Save(int CountId)
        {
            if(CountId < InfoPanel.Children.Count)
            {
                Template_CommandValue Ele = InfoPanel.Children[CountId] as Template_CommandValue;

                if (ItemCAT == ItemType.Application_Core_Settings)
                {
                    Application_Core_Settings s = new Application_Core_Settings();

                    switch (CountId)
                    {
                        case 0: { s.StrictMode = Ele.CommandValue == "True"; return true; }
                        case 1: { s.Colour_R = Convert.ToInt32(Ele.CommandValue); return true; }
                        case 2: { s.Colour_G = Convert.ToInt32(Ele.CommandValue); return true; }
                        case 3: { s.Colour_B = Convert.ToInt32(Ele.CommandValue); return true; }
                        case 4: { s.Colour_A = Convert.ToInt32(Ele.CommandValue); return true; }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Every child must be a Template_CommandValue, or the foreach cast throws.
        /// </summary>
        public void UpdateColour(int Offset)
        {
            int R = 0;
            int G = 0;
            int B = 0;
            int A = 0;
            int SubCount = 0;

            foreach(Template_CommandValue e in InfoPanel.Children)
            {
                switch(e.ClassId[e.ClassId.Length - 1])
                {
                    case 'R': { R = Convert.ToInt32(e.CommandValue); SubCount += 1; break; }
                    case 'G': { G = Convert.ToInt32(e.CommandValue); SubCount += 1; break; }
                    case 'B': { B = Convert.ToInt32(e.CommandValue); SubCount += 1; break; }
                    case 'A': { A = Convert.ToInt32(e.CommandValue); SubCount += 1; break; }
                }

                // After every fourth colour row, recolours the last four matched rows; for core
                // settings with Offset 1, SubCount 4 gives rows 1 to 4.
                if (SubCount != 0 && SubCount % 4 == 0) // Contains Colour
                {
                    for (int c = SubCount - 4; c < SubCount; c++)
                    {
                        (InfoPanel.Children[Offset + c] as Template_CommandValue).Colour(Color.FromRgba(R, G, B, A));
                    }
                }
            }
        }

        private async void AppInfoButton_Click(object sender, EventArgs e)
        {
            Package.ProgressRing.IsActive = true;

            // Waits 100 ms so the progress ring can be drawn before the settings screen opens.
            await Task.Delay(100);

            AppInfo.ShowSettingsUI();

            Package.ProgressRing.IsActive = false;
        }

        private async void CloseButton_Click(object sender, EventArgs e)
        {
            IsVisible = false;

            Package.ProgressRing.IsActive = true;

            await Task.Delay(100);

            await Navigation.PopModalAsync();

            Package.ProgressRing.IsActive = false;
        }
    }
}
