/*
 * Each test starts a Phone_Session on a fresh preferences folder, agrees to the terms and opens
 * the Solar Calculator with a given number of new setups, then sends text commands and checks the
 * screen text that comes back. Element numbers are not fixed, so the tests read them with After,
 * which takes the bracketed number of the first element below a heading line. A row's save button
 * is that number plus one. The tests cover the setup list and its search, field checks and locking
 * on a setup card, the item menu, and the performance page with its timed live mode.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Solar.Tests
{
    public class CalculatorTests
    {
        [Fact]
        public void List_AddsSearchesAndRemembersTheTerm()
        {
            using Phone_Session Phone = new Phone_Session();
            // Three taps on the add button give Solar Setup 1 to 3 in the list.
            Assert.Contains("tap: Solar Setup 3", Phone.OpenCalculator(3));
            Phone.Send("tap Solar Setup 3");
            // This toggles the switch below Availability and taps the element one number higher,
            // as Save does for entries. After Refresh, setup 3 is expected to be gone from the
            // list.
            Phone.Send($"toggle {Phone.After("Availability")}", $"tap {int.Parse(Phone.After("Availability")) + 1}");
            Assert.DoesNotContain("Solar Setup 3", Phone.Send("menu", "tap Refresh"));
            // Typing into search entry 1 filters the list, so setup 1 drops out.
            Assert.DoesNotContain("Solar Setup 1", Phone.Send("type 1 setup 2"));
            // The calculator is left and reopened, and the search term and its filtered list are
            // expected to still be there.
            Phone.Send("menu", "tap Home", "tap Applications", "tap Solar Calculator");
            Assert.Contains("[1] entry: setup 2", Phone.Screen);
            Assert.Contains("tap: Solar Setup 2", Phone.Screen);
            Assert.Contains("No Result. Search Again Maybe?", Phone.Send("type 1 zzz"));
            Assert.Contains("No advanced function is available.", Phone.Send("tap U+F037B"));
        }

        /// <summary>
        /// After the card is locked, it ignores edits until it is unlocked, even across a restart.
        /// </summary>
        [Fact]
        public void Card_SavesFields_RefusesInvalidValues_AndLocks()
        {
            using Phone_Session Phone = new Phone_Session();
            Phone.OpenCalculator(1);
            Assert.Contains("Total Panel Area (m²) : 0", Phone.Send("tap Solar Setup 1"));
            Assert.Contains("Total Panel Area (m²) : 10", Phone.Save("Total Panel Area", "10"));
            // This picks index 1 in the picker below Tracking and taps the element after it to
            // save the choice.
            Assert.Contains("Tracking : 1", Phone.Send($"pick {Phone.After("Tracking")} 1", $"tap {int.Parse(Phone.After("Tracking")) + 1}"));
            Assert.Contains("Total Panel Area (m²) accepts a number only.", Phone.Save("Total Panel Area", "abc"));
            // Once the refusal is dismissed, the entry holds 10, the last saved value, not the
            // rejected text.
            Assert.Contains($"[{Phone.After("Total Panel Area")}] entry: 10", Phone.Send("answer OK"));
            // Tapping U+F0340 locks the card and the button becomes U+F0341. The next save of 20
            // then leaves 10 shown.
            Assert.Contains("button: U+F0341", Phone.Send("tap U+F0340"));
            Assert.Contains("Total Panel Area (m²) : 10", Phone.Save("Total Panel Area", "20"));
            // The lock is stored in the preferences folder, which Restart keeps, so the card still
            // shows U+F0341 after the restart.
            Assert.Contains("button: U+F0341", Phone.Restart());
            Phone.Send("tap Solar Setup 1", "tap U+F0341");
            Assert.Contains("Total Panel Area (m²) : 20", Phone.Save("Total Panel Area", "20"));
        }

        [Fact]
        public void Card_HoldsValuesToTheirRules_AndBoundsOnlyInStrictMode()
        {
            using Phone_Session Phone = new Phone_Session();
            Phone.OpenCalculator(1);
            Phone.Send("tap Solar Setup 1");
            // Time Zone takes whole numbers only, so 5.5 is refused even though it is within
            // range.
            Assert.Contains("Time Zone accepts a whole number from -12 to 12 only.", Phone.Save("Time Zone", "5.5"));
            Phone.Send("answer OK");
            Assert.Contains("Time Zone : 8", Phone.Save("Time Zone", "8"));
            // "NaN" is refused with the range message, as is 95 below it.
            Assert.Contains("Latitude (°) accepts a number from -90 to 90 only.", Phone.Save("Latitude (°)", "NaN"));
            Phone.Send("answer OK");
            Assert.Contains("Latitude (°) accepts a number from -90 to 90 only.", Phone.Save("Latitude (°)", "95"));
            Assert.Contains("Latitude (°) : 0", Phone.Send("answer OK"));
            // Toggle 2 and tap 3 in Settings turn Strict Mode off, as SettingsTests checks. After
            // that, 95 is accepted, but text that is not a number is still refused.
            Phone.Send("menu", "tap Settings", "toggle 2", "tap 3", "tap Close");
            Assert.Contains("Latitude (°) : 95", Phone.Save("Latitude (°)", "95"));
            Assert.Contains("Latitude (°) accepts a number only.", Phone.Save("Latitude (°)", "abc"));
        }

        [Fact]
        public void ItemMenu_RetrievesLocation_Duplicates_AndRemoves()
        {
            using Phone_Session Phone = new Phone_Session("1.35,103.82");
            Phone.OpenCalculator(1);
            // Element 7 is the first setup's item menu, and the answer picks an action from its
            // dialog.
            Phone.Send("tap 7", "answer Retrieve Current Location");
            Assert.Contains($"[{Phone.After("Latitude (°)")}] entry: 1.35", Phone.Screen);
            Assert.Contains($"[{Phone.After("Longitude (°)")}] entry: 103.82", Phone.Screen);
            Phone.Send($"tap {int.Parse(Phone.After("Latitude (°)")) + 1}");
            // Duplicating the first setup adds Solar Setup 2 with the latitude saved just above.
            Assert.Contains("tap: Solar Setup 2", Phone.Send("tap 7", "answer Duplicate Item"));
            Assert.Contains("Latitude (°) : 1.35", Phone.Send("tap Solar Setup 2"));
            // With two rows, element 10 is the second row's menu, three numbers after the first
            // row's menu at 7.
            Assert.DoesNotContain("Solar Setup 2", Phone.Send("tap 10", "answer Remove Item"));
        }

        [Fact]
        public void ItemMenu_WithoutALocationFix_ShowsANotice()
        {
            using Phone_Session Phone = new Phone_Session();
            Phone.OpenCalculator(1);
            Assert.Contains("The device location is not available.", Phone.Send("tap 7", "answer Retrieve Current Location"));
            Assert.Contains($"[{Phone.After("Latitude (°)")}] entry: NaN", Phone.Screen);
        }

        [Fact]
        public void ItemMenu_OffersRemovalOnlyWhileUnlocked()
        {
            using Phone_Session Phone = new Phone_Session();
            Phone.OpenCalculator(1);
            Assert.Contains("answer: Retrieve Current Location | View Performance on Demand | Duplicate Item | Remove Item | Close", Phone.Send("tap 7"));
            // Once the list is locked, both Retrieve Current Location and Remove Item leave the
            // menu.
            Phone.Send("answer Close", "tap U+F0340");
            Assert.Contains("answer: View Performance on Demand | Duplicate Item | Close", Phone.Send("tap 7"));
            Phone.Send("answer Close");
        }

        [Fact]
        public void Performance_ComputesForTheChosenTime_AndLiveModeRecomputes()
        {
            using Phone_Session Phone = new Phone_Session();
            Phone.OpenCalculator(1);
            Phone.Send("tap Solar Setup 1");
            Phone.Save("Latitude (°)", "1.35");
            Phone.Save("Longitude (°)", "103.82");
            Phone.Save("Time Zone", "8");
            Phone.Save("Total Panel Area", "10");
            Phone.Save("Panel Efficiency", "20");
            Phone.Save("Buck-Boost Efficiency", "95");
            Phone.Save("Inverter Efficiency", "95");
            Phone.Save("Panel Tilt", "90");
            Phone.Save("Panel Azimuth", "90");
            // The active timer count is taken before live mode starts and compared at the end, so
            // a timer left running by live mode would fail the test.
            long Timers = Timer.ActiveCount;
            Phone.Send("tap 7", "answer View Performance on Demand", "set 1 2026-06-21", "set 2 12:00", "tap Compute");
            // Civil Time is printed with DateTime's default format for the current culture, so the
            // expected text is built the same way.
            Assert.Contains($"Civil Time : {new DateTime(2026, 6, 21, 12, 0, 0)}\n", Phone.Screen);
            string Noon = Regex.Match(Phone.Screen, "DC Output : (.*) W").Groups[1].Value;
            Assert.True(double.Parse(Noon) > 0);
            // Moving the time to 16:00 must change the DC output, and the screen then expects no
            // direct beam radiation on the panel.
            Assert.NotEqual(Noon, Regex.Match(Phone.Send("set 2 16:00", "tap Compute"), "DC Output : (.*) W").Groups[1].Value);
            Assert.Contains("Modular Direct Beam Radiation : 0 W/m²", Phone.Screen);
            // Switch 4 turns on live mode, which disables Compute and keeps recomputing with the
            // current time.
            string Live = Regex.Match(Phone.Send("toggle 4"), "Civil Time : (.*)").Groups[1].Value;
            Assert.Contains("button (disabled): Compute", Phone.Screen);
            // After a little over two seconds, the shown civil time is expected to have moved on.
            Thread.Sleep(2100);
            Assert.NotEqual(Live, Regex.Match(Phone.Send("show"), "Civil Time : (.*)").Groups[1].Value);
            Assert.StartsWith("== Solar Calculator ==", Phone.Send("tap Close"));
            // Reopening the page finds live mode still on. Switching it off should release its
            // timer.
            Assert.Contains("switch: on", Phone.Send("tap 7", "answer View Performance on Demand"));
            Assert.Contains("switch: off", Phone.Send("toggle 4"));
            Assert.Equal(Timers, Timer.ActiveCount);
        }
    }
}
