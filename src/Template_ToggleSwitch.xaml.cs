/*
 * Wraps a Switch in a reusable view whose IsToggled reads and writes the switch directly. A label
 * shows OnContent or OffContent to match the switch state, and the Toggled handler refreshes it by
 * calling Load.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Template_ToggleSwitch : ContentView
    {
        #region View Properties
        public bool IsToggled { get { return ToggleSwitch.IsToggled; } set { ToggleSwitch.IsToggled = value; } }
        public Switch UI => ToggleSwitch;
        #endregion
        #region Presentation Properties
        public string OnContent { get; set; } = "";
        public string OffContent { get; set; } = "";
        #endregion
        public Template_ToggleSwitch()
        {
            InitializeComponent();
        }
        public void Load()
        {
            // The text is copied, not bound, so changing OnContent or OffContent later shows
            // nothing until Load runs again.
            OnOffContent.Text = IsToggled ? OnContent : OffContent;
        }
        private void ToggleSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            Load();
        }
    }
}
