/*
 * Shows a flyout page whose detail area is switched by short string identifiers. The constructor
 * registers the page with Package.Options.Core, then loads the stored current page only when the
 * start-up object reports TermOfUse as true. Refresh and FindDetail close the flyout and hand an
 * identifier to LoadDetail. LoadDetail either wraps a new page as the detail, pushes a page on top
 * of it, or runs an action such as composing an email or opening a link. Core.CurrentPage is
 * shared state: LoadDetail writes it, and FindDetail compares requests against it.
 */
using Package;
using Package.Options;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solar
{
    [DesignTimeVisible(false)]
    public partial class MainPage : FlyoutPage
    {
        public MainPage()
        {
            InitializeComponent();
            Package.Options.Core.Initialise_CorePage(this);

            if (new Application_Core_StartUp().TermOfUse)
                Refresh();

        }
        public void Refresh()
        {
            IsPresented = false;
            LoadDetail(Package.Options.Core.CurrentPage);
        }

        public void FindDetail(string DetailId)
        {
            // Ignores requests while the progress ring is active or when the requested id is
            // already current, so the same detail is not rebuilt.
            if (!ProgressRing.IsActive && Package.Options.Core.CurrentPage != DetailId)
            {
                IsPresented = false;
                LoadDetail(DetailId);
            }
        }
        
        /// <summary>
        /// Because this is async void, callers such as FindDetail return without waiting for the
        /// email or link steps to finish.
        /// </summary>
        public async void LoadDetail(string DetailId)
        {
            NavigationPage SamplePage = null;
            switch (DetailId)
            {
                case "AA11":

                    SamplePage = new NavigationPage(new Home());

                    break;
                case "BA11":

                    SamplePage = new NavigationPage(new MainPage_Item_Page(ItemType.EEE_Solar));

                    break;
                case "XA11":
                    SamplePage = new NavigationPage(new Others_About());
                    break;
                case "XA12":
                    SamplePage = new NavigationPage(new Others_Policy());
                    break;
                case "XA13":
                    SamplePage = new NavigationPage(new Others_Updates());
                    break;
                case "XA14":
                    SamplePage = new NavigationPage(new Others_Promote());
                    break;
                case "YB11":
                    // Pushes settings over the current detail rather than replacing it. The 'B' in
                    // the id keeps it out of CurrentPage.
                    Package.Options.Core.PushPage(new MainPage_Item_Settings());
                    break;
                case "ZA11":
                    // When a 'B' page is showing, the guide is pushed and the id becomes ZB11, so
                    // CurrentPage is left unchanged. Otherwise the guide becomes the detail and
                    // ZA11 is recorded.
                    if (Package.Options.Core.CurrentPage[0] == 'B')
                    {
                        DetailId = "ZB11";
                        Package.Options.Core.PushPage(new Others_UserGuide());
                    }
                    else { SamplePage = new NavigationPage(new Others_UserGuide()); }
                    break;
                case "ZB12":
                    // Carries the outcome out of the catch blocks: 0 means sent, 1 means
                    // unsupported, and 2 means any other failure. The alerts are shown after the
                    // try.
                    int AppStatus = 0;
                    try
                    {
                        await Email.ComposeAsync(new EmailMessage
                        {
                            Subject = "Feedback on MAS",
                            Body = "The followings are my feedback in point-form:\n- ",
                            To = new List<string> { "feedback@mail.example" }
                        });
                    }
                    
                    catch (FeatureNotSupportedException fbsEx)
                    {
                        AppStatus = 1;
                        // Email is not supported on this device
                    }
                    catch (Exception ex)
                    {
                        AppStatus = 2;
                        // Some other exception occurred
                    }

                    switch (AppStatus)
                    {

                        case 1:
                            await DisplayAlert("Notice", "Email feature is not support on this device.", "Close");
                            break;
                        case 2:

                            await DisplayAlert("Notice", "Error occured while acquiring the Email feature.", "Close");
                              break;
                        default:
                            break;

                    }
                    break;
                case "ZB13":
                    await Launcher.TryOpenAsync(new Uri("https://app-home.example/home"));
                    break;
                case "ZZ99":
                    // Reloads whatever is current by going through LoadDetail again.
                    Refresh();
                    break;
                default: 
                    break;
            }
            // For example, "BA11" has 'A' at index 1 and is stored, while "ZB12" has 'B' and is
            // not. Neither ZZ99 nor any action id ever becomes the current page.
            if (DetailId != "ZZ99" && DetailId[1] != 'B')
                Package.Options.Core.CurrentPage = DetailId;

            if (SamplePage != null)
            {
                // Colours are read from Core.Settings on each load, so a new detail picks up the
                // current settings.
                SamplePage.BarBackgroundColor = Core.Settings.BarBackgroundColor;
                SamplePage.BarTextColor = Core.Settings.BarTextColor;
                Detail = SamplePage;
            }
            // Reached on every path, including pushes and actions, so FindDetail's busy check is
            // cleared afterwards.
            ProgressRing.IsActive = false;
        }
    }
}
