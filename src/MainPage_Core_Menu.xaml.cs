/*
 * Builds the flyout menu. The XAML declares the menu groups and the Home and Refresh rows, and the
 * constructor adds the page rows to each group by assigning AddMenuItem, in the order they appear.
 * The two properties let the main page show or hide the Home and Refresh rows.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage_Core_Menu : ContentView
    {
        /// <summary>
        /// Reads and writes the XAML row directly, so it only works once InitializeComponent has
        /// run.
        /// </summary>
        public bool IsHomeVisible { get { return HomeItem.IsVisible; } set { HomeItem.IsVisible = value; } }

        public bool IsRefreshVisible { get { return RefreshItem.IsVisible; } set { RefreshItem.IsVisible = value; } }

        public MainPage_Core_Menu()
        {
            // Must come first, because it creates the menu groups that the lines below fill.
            InitializeComponent();

            // Each ClassId is a page code that MainPage.LoadDetail handles. A header row opens
            // and closes the rows added to it.
            ApplicationMenu.AddMenuItem = new Template_NavigationViewItem { ClassId = "BA11", Title = "Solar Calculator" };

            SupportMenu.AddMenuItem = new Template_NavigationViewItem { ClassId = "ZA11", Title = "User Guide" };
            SupportMenu.AddMenuItem = new Template_NavigationViewItem { ClassId = "ZB12", Title = "Feedback" };
            SupportMenu.AddMenuItem = new Template_NavigationViewItem { ClassId = "ZB13", Title = "Website" };

            OthersMenu.AddMenuItem = new Template_NavigationViewItem { ClassId = "XA11", Title = "About" };
            OthersMenu.AddMenuItem = new Template_NavigationViewItem { ClassId = "XA12", Title = "Terms of Use and Privacy Policy" };
            OthersMenu.AddMenuItem = new Template_NavigationViewItem { ClassId = "XA13", Title = "Updates" };
            OthersMenu.AddMenuItem = new Template_NavigationViewItem { ClassId = "XA14", Title = "Promote" };
        }
    }
}
