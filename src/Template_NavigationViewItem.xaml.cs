/*
 * Renders one navigation row that acts either as a button or as an expandable section. Views
 * assigned to AddMenuItem go into DropMenu and show the rear icon; a single tap on TopPanel then
 * toggles DropMenu, or, while DropMenu is empty, passes ClassId to Package.Options.Core.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;


namespace Solar
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class Template_NavigationViewItem : ContentView
  {

    //==========================================================================================
    public string Title  {set {Header.Text = value;}   get {return Header.Text;}}
    public string Icon      {set {FrontIcon.Text = value;}}
    public bool   IsHeader  {set {Header.FontAttributes = value ? FontAttributes.Bold : FontAttributes.None;}}
    /// <summary>
    /// Each assignment appends rather than replaces, so the rear icon stays visible after the first
    /// item.
    /// </summary>
    public View   AddMenuItem {set {DropMenu.Children.Add(value); RearIcon.IsVisible = DropMenu.Children.Count > 0;}}
    //==========================================================================================

    //###############################################################################################################################################
    public Template_NavigationViewItem()
    {
      InitializeComponent();
      // Runs after InitializeComponent, because TopPanel is created by that call.
      var SingleTappedGesture = new TapGestureRecognizer  {NumberOfTapsRequired = 1}; SingleTappedGesture.Tapped += TopPanel_SingleTapped;
      TopPanel.GestureRecognizers.Add(SingleTappedGesture);
    }

    //###############################################################################################################################################
    private void TopPanel_SingleTapped(object sender, System.EventArgs e)
    {
      if (DropMenu.Children.Count == 0) // empty => behave as a button
      {
        // A null or blank ClassId leaves the tap with no effect.
        if (!string.IsNullOrWhiteSpace(ClassId)) 
        {
          // The ClassId "ZZ99" calls Refresh instead of looking up a detail.
          if (ClassId == "ZZ99") {Package.Options.Core.Refresh();}
          else {Package.Options.Core.FindDetail(ClassId);}
        }
      } 
      else {DropMenu.IsVisible = !DropMenu.IsVisible;} // It's a Menu => Section
    }
	}
}
