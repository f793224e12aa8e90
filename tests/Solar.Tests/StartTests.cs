/*
 * These tests check how the app starts and moves between pages: the terms page holds until it is
 * agreed to, a restart reopens the last page, and each flyout entry opens its page or hands off to
 * the mail app or the browser through the stubs. They also check Home's content and the
 * information pages' content and links.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Solar.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_HoldsTheAgreementUntilAgreed_ThenOpensHome()
        {
            using Phone_Session Phone = new Phone_Session();
            // A new session opens on the terms page.
            Assert.Contains("Section 1 - Definitions", Phone.Screen);
            // The agreement is still shown after a restart and when the menu is asked for, until
            // it is tapped.
            Assert.Contains("button: I Agree.", Phone.Restart());
            Assert.Contains("button: I Agree.", Phone.Send("menu"));
            Assert.StartsWith("== Home ==", Phone.Send("tap I Agree."));
            // Once the terms are agreed, the app restarts straight into Home.
            Assert.StartsWith("== Home ==", Phone.Restart());
        }

        [Fact]
        public void Restart_OpensTheLastPage_ButNotAPushedOne()
        {
            using Phone_Session Phone = new Phone_Session();
            // Settings is pushed over About as a modal page, so after it is closed the app
            // restarts into About.
            Phone.Send("tap I Agree.", "tap Others", "tap About", "menu", "tap Settings", "tap Close");
            Assert.StartsWith("== About ==", Phone.Restart());
        }

        [Fact]
        public void FlyoutMenu_OpensEachPage()
        {
            using Phone_Session Phone = new Phone_Session();
            Phone.Send("tap I Agree.");
            Assert.StartsWith("== Solar Calculator ==", Phone.Send("menu", "tap Applications", "tap Solar Calculator"));
            Assert.StartsWith("== User Guide == (modal)", Phone.Send("menu", "tap Help and Support", "tap User Guide"));
            // Closing a modal page returns to the page beneath it, here the calculator.
            Assert.StartsWith("== Solar Calculator ==", Phone.Send("tap Close"));
            Assert.StartsWith("== About ==", Phone.Send("menu", "tap Others", "tap About"));
            Assert.StartsWith("== Terms of Use and Privacy Policy ==", Phone.Send("menu", "tap Terms of Use and Privacy Policy"));
            Assert.StartsWith("== Updates for Version ", Phone.Send("menu", "tap Updates"));
            Assert.StartsWith("== Promote ==", Phone.Send("menu", "tap Promote"));
            Assert.StartsWith("== Application Settings == (modal)", Phone.Send("menu", "tap Settings"));
            // Feedback hands a draft to the Email stub, and Website hands an address to the
            // Launcher stub, so both show as device lines.
            Assert.Contains("[device] Mail draft to feedback@mail.example", Phone.Send("tap Close", "menu", "tap Feedback"));
            Assert.Contains("[device] Browser opened https://app-home.example/home", Phone.Send("menu", "tap Website"));
            // The User Guide opened from the menu is a plain page without Close, and Refresh
            // reloads it in place.
            Assert.DoesNotContain("Close", Phone.Send("menu", "tap User Guide"));
            Assert.StartsWith("== User Guide ==", Phone.Send("menu", "tap Refresh"));
            Assert.StartsWith("== Home ==", Phone.Send("menu", "tap Home"));
        }

        [Fact]
        public void Home_ShowsWhatsNewAndTheMenuWithoutHomeAndRefresh()
        {
            using Phone_Session Phone = new Phone_Session();
            Phone.Send("tap I Agree.");
            Assert.Contains("New Algorithm for Solar Calculator.", Phone.Screen);
            Assert.Contains("tap: Others", Phone.Screen);
            // Home's menu leaves out entries for Home and Refresh.
            Assert.DoesNotContain("tap: Home", Phone.Screen);
            Assert.DoesNotContain("tap: Refresh", Phone.Screen);
        }

        [Fact]
        public void InformationPages_ShowTheirContentAndOpenTheirLinks()
        {
            using Phone_Session Phone = new Phone_Session();
            Phone.Send("tap I Agree.", "tap Help and Support", "tap User Guide");
            Assert.Contains("Performance of Solar Photovoltaic Systems", Phone.Screen);
            // The restart reopens the User Guide, the last page shown, with its picker.
            Assert.Contains("picker: Electrical and Electronic Engineering Applications", Phone.Restart());
            Phone.Send("menu", "tap Others", "tap About");
            // Both versions come from stubs that read the entry assembly and the operating system,
            // so only some non-space text is required.
            Assert.Matches(new Regex(@"Application Version : \S+"), Phone.Screen);
            Assert.Matches(new Regex(@"\nVersion : \S+"), Phone.Screen);
            Phone.Send("menu", "tap Terms of Use and Privacy Policy");
            Assert.Contains("[device] Browser opened https://docs.google.com/document/d/POLICY_DOCUMENT_ID/edit?usp=sharing", Phone.Send("tap Click to view the MOST UPDATED COPY of this Terms of Use and Privacy Policy document"));
            Assert.Contains("New Algorithm for Solar Calculator.", Phone.Send("menu", "tap Updates"));
            Phone.Send("menu", "tap Promote");
            // On the Promote page, element 4 opens the store listing in the browser.
            Assert.Contains("[device] Browser opened https://www.microsoft.com/store/apps/SPTG_STORE_ID", Phone.Send("tap 4"));
        }
    }
}
