/*
 * A row control that shows a header with the current value and hosts an editor (Picker, Slider,
 * Entry or toggle switch), picked by ValueId. The constructor stores its identity values, sets
 * both CommandValue and StoredValue to the initial value, then builds the editor through
 * CommandOverwrite. When the command button is clicked, the editor's value is copied into
 * CommandValue and the owning page is asked to save it by CountId. On success StoredValue takes
 * the new value; on failure the editor and CommandValue roll back to StoredValue.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Template_CommandValue : ContentView
    {
        /// <summary>
        /// Cast to MainPage_Item_Settings or MainPage_Item_Template depending on ItemCAT, so it
        /// must be an instance of the type that matches that category.
        /// </summary>
        public object ParentObject { get; } = null;
        public ItemType ItemCAT { get;  } = ItemType.Unknown;
        public UIType ValueId { get;  } = UIType.Unknown;
        public int CountId { get; } = -1;
        public string Header { get; } = "";
        /// <summary>
        /// CommandValue holds the pending value read from the editor, while StoredValue holds the
        /// last value accepted by Save and is the rollback target.
        /// </summary>
        public string CommandValue { get; private set; } = "";
        private string StoredValue { get; set; } = "";

        /// <summary>
        /// Write-only setter that rebuilds the editor from a string; the TextBox case shows
        /// CommandValue in the description rather than the new value, and an unmatched ValueId
        /// builds no editor.
        /// </summary>
        public string CommandOverwrite 
        { 
            set 
            {
                switch (ValueId)
                {
                    case UIType.ComboBox:
                        Initialise_ComboBox(value);
                        break;

                    case UIType.Slider:
                        Initialise_Slider(value);
                        break;

                    case UIType.TextBox:
                        Description.Text = Header + " : " + CommandValue;
                        UserInput.Content = new Entry { Text = value };
                        break;

                    case UIType.ToggleSwitch:
                        Initialise_ToggleSwitch(value);
                        break;
                }
            } 
        }

        /// <summary>
        /// InitializeComponent must run first and ValueId must be set before CommandOverwrite,
        /// because the setter switches on ValueId and writes to Description and UserInput.
        /// </summary>
        public Template_CommandValue(object ParentObject, string Value, ItemType ItemCAT,  UIType ValueId, int CountId, string Header) 
        {
            InitializeComponent();
            this.ParentObject = ParentObject;
            this.ItemCAT = ItemCAT;
            this.ValueId = ValueId;
            this.CountId = CountId;
            this.Header = Header;
            
            this.CommandValue = Value;
            this.StoredValue = Value;
            CommandOverwrite = Value;
        }

        private void Initialise_ComboBox(string Value) 
        {
            Picker Combobox = new Picker();
            if (ItemCAT == ItemType.EEE_Solar) 
            {
                Combobox.Items.Add("Untracked");
                Combobox.Items.Add("Monoaxial Tracking");
                Combobox.Items.Add("Biaxial Tracking");
            }

            // A blank value selects index 0; otherwise Value must be an integer string, e.g. "2"
            // selects "Biaxial Tracking", and non-numeric text makes Convert.ToInt32 throw.
            Combobox.SelectedIndex = String.IsNullOrWhiteSpace(Value) ? 0 : Convert.ToInt32(Value);
            Description.Text = Header + " : " +  Value;
            UserInput.Content = Combobox;
        }

        private void Initialise_Slider(string Value)
        {
            Slider SampleSlider = new Slider { ClassId = this.ClassId };
            // The 0 to 255 range is set before Value, so a stored "200" is not clamped by the
            // slider's default range.
            if (ItemCAT == ItemType.Application_Core_Settings) 
            {
                SampleSlider.Maximum = 255;
                SampleSlider.Minimum = 0;
                SampleSlider.MaximumTrackColor = Package.Options.Core.Settings.BarBackgroundColor;
                SampleSlider.MinimumTrackColor = Package.Options.Core.Settings.BarBackgroundColor;
            }
            SampleSlider.Value = Convert.ToDouble(Value);
            // The handler is attached after the initial Value is assigned, so building the slider
            // does not mark a pending change.
            SampleSlider.ValueChanged += SampleSlider_ValueChanged;
            Description.Text = Header + " : " + SampleSlider.Value.ToString();
            UserInput.Content = SampleSlider;
        }

        private void SampleSlider_ValueChanged(object sender, ValueChangedEventArgs e)
        {           
            // The value is rounded, so 127.6 shows and saves as "128".
            CommandValue = Math.Round((sender as Slider).Value).ToString(); 
            // Shows the saved value beside the pending one, e.g. "Red : 100 (128)".
            Description.Text = Header + " : " + StoredValue + " (" + CommandValue + ")";

            // For settings each slider move recolours the parent page at once, before anything is
            // saved.
            if (ItemCAT == ItemType.Application_Core_Settings) // Update Colour Only
                (ParentObject as MainPage_Item_Settings).UpdateColour(1);
        }
        private void Initialise_ToggleSwitch(string Value) 
        {
            // Only the exact text "True" switches it on, which matches bool.ToString() used when
            // committing.
            Template_ToggleSwitch templateToggleSwitch = new Template_ToggleSwitch() { IsToggled = Value == "True" };
            Description.Text = Header + " : " +  Value;

            templateToggleSwitch.Load();
            UserInput.Content = templateToggleSwitch;
        }
        private void CommandButton_Click(object sender, EventArgs e)
        {
            // Save runs first; only when it returns true are the description, StoredValue and
            // parent updated, and a false result tells the caller to revert the editor.
            bool Commit()
            {
                if (!Save()) return false;
                Description.Text = Header + " : " + CommandValue;
                StoredValue = CommandValue;
                UpdateParent();
                return true;
            }

            // Each case casts UserInput.Content on the assumption that it still holds the editor
            // built for ValueId.
            switch (ValueId)
            {
                case UIType.ComboBox:
                    Picker comboBox = UserInput.Content as Picker;
                    CommandValue = comboBox.SelectedIndex.ToString();
                    if (!Commit())
                    {
                        comboBox.SelectedIndex = String.IsNullOrWhiteSpace(StoredValue) ? 0 : Convert.ToInt32(StoredValue);
                        CommandValue = StoredValue;
                    }
                    break;

                case UIType.TextBox:
                    Entry textBox = UserInput.Content as Entry;
                    // Surrounding spaces are dropped, so " 42 " is saved as "42".
                    CommandValue = textBox.Text.Trim();
                    if (!Commit())
                    {
                        textBox.Text = StoredValue;
                        CommandValue = StoredValue;
                    }
                    break;

                case UIType.ToggleSwitch:
                    Template_ToggleSwitch toggleSwitch = UserInput.Content as Template_ToggleSwitch;
                    CommandValue = toggleSwitch.IsToggled.ToString();
                    if (!Commit())
                    {
                        toggleSwitch.IsToggled = StoredValue == "True";
                        CommandValue = StoredValue;
                    }
                    break;

                case UIType.Slider:
                    Slider slider = UserInput.Content as Slider;
                    // Rounded the same way as in SampleSlider_ValueChanged, so the committed value
                    // matches what was displayed.
                    CommandValue = Math.Round(slider.Value).ToString();
                    if (!Commit())
                    {
                        // Resetting Value raises ValueChanged, which overwrites CommandValue, so
                        // the next line must run afterwards to restore StoredValue.
                        slider.Value = Convert.ToDouble(StoredValue);
                        CommandValue = StoredValue;
                    }
                    break;
            }
        }        
        /// <summary>
        /// Only the two known categories delegate to their parent page; any other category returns
        /// false, so every commit for it rolls back.
        /// </summary>
        private bool Save() 
        {
            switch (ItemCAT)
            {
                case ItemType.Application_Core_Settings: // Settings
                    return (ParentObject as MainPage_Item_Settings).Save(CountId);

                case ItemType.EEE_Solar: // Template List
                    return (ParentObject as MainPage_Item_Template).Save(CountId); 

                default: return false;
            }
        }      

        private void UpdateParent()
        {

        }
        
        /// <summary>
        /// Recolours the editor only when it has the type expected for ValueId; for the slider,
        /// both track sides get the colour.
        /// </summary>
        public void Colour(Color SelectedColour) 
        {
            switch(ValueId)
            {
                case UIType.ComboBox:
                    if (UserInput.Content is Picker picker_comboBox) picker_comboBox.BackgroundColor = SelectedColour;
                    break;

                case UIType.TextBox:
                    if (UserInput.Content is Entry entry_textBox) entry_textBox.BackgroundColor = SelectedColour;
                    break;

                case UIType.ToggleSwitch:
                    if (UserInput.Content is Template_ToggleSwitch templateToggleSwitch) templateToggleSwitch.BackgroundColor = SelectedColour;
                    break;

                case UIType.Slider:
                    if (UserInput.Content is Slider slider_Slider) 
                    {
                        slider_Slider.MaximumTrackColor = SelectedColour;
                        slider_Slider.MinimumTrackColor = SelectedColour;
                    }
                    break;
            }                  
        }

    }
}
