/*
 * These tests check that the settings page saves each value only when its save button is tapped,
 * that the bar colour takes effect on pages opened afterwards, and that saved values survive a
 * restart of the session.
 */
using Xunit;

namespace Solar.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void Settings_SavesEachValue_AndTheBarColourShowsOnTheNextPage()
        {
            using Phone_Session Phone = new Phone_Session();
            Assert.StartsWith("== Application Settings == (modal)", Phone.Send("tap I Agree.", "tap Settings"));
            Assert.Contains("Strict Mode : False", Phone.Send("toggle 2", "tap 3"));
            // The slider's new value shows in brackets beside the stored 120 until its save
            // button, element 7, is tapped.
            Assert.Contains("G : 120 (200)", Phone.Send("set 6 200"));
            Assert.Contains("G : 200", Phone.Send("tap 7"));
            Assert.Contains("[device] The system settings screen of the app is open.", Phone.Send("tap Application Settings"));
            // Home was built before the change and keeps its old bar colour. About, opened after,
            // shows G as 200, which is C8 in hex.
            Assert.StartsWith("== Home == bar #0078D7FF", Phone.Send("tap Close"));
            Assert.StartsWith("== About == bar #00C8D7FF", Phone.Send("tap Others", "tap About"));
        }

        [Fact]
        public void Settings_SavesADraggedSliderRounded()
        {
            using Phone_Session Phone = new Phone_Session();
            Phone.Send("tap I Agree.", "tap Settings", "set 4 127.6");
            // A dragged value of 127.6 is saved as 128 and reads back as 128 when the page is
            // reopened.
            Assert.Contains("R : 128", Phone.Send("tap 5"));
            Assert.Contains("[4] slider: 128", Phone.Send("tap Close", "tap Settings"));
        }

        [Fact]
        public void StoredValues_SurviveARestart()
        {
            using Phone_Session Phone = new Phone_Session();
            Phone.OpenCalculator(1);
            Phone.Send("tap Solar Setup 1");
            Phone.Save("Total Panel Area", "10");
            Phone.Send("menu", "tap Settings", "set 8 100", "tap 9", "tap Close");
            // Restart keeps the session's preferences folder, so the saved area and the colour
            // value B of 100 are still there.
            Phone.Restart();
            Assert.Contains("Total Panel Area (m²) : 10", Phone.Send("tap Solar Setup 1"));
            Assert.Contains("B : 100", Phone.Send("menu", "tap Settings"));
        }
    }
}
