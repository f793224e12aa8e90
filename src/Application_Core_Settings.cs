/*
 * Stores the user's settings in one preferences file named after the ItemType entry, and derives
 * the navigation bar colours from them. Each property reads or writes its own key through
 * Xamarin.Essentials Preferences on every access, so a change is saved at once and no instance
 * holds state of its own. BarBackgroundColor combines the four stored colour parts afresh on each
 * read.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Solar
{
    /// <summary>
    /// The application settings, kept in a single preferences file. The colour parts run from 0
    /// to 255 and make the bar colour.
    /// </summary>
    public class Application_Core_Settings : Application_IO_DataStorage_Filename
    {
        public Application_Core_Settings() : base(ItemType.Application_Core_Settings.ToString()) { }

        public bool StrictMode
        {
            get
            {
                // On until changed, so values are held to their bounds.
                return Preferences.Get(nameof(StrictMode), true, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(StrictMode), value, LocalFilename);
            }
        }

        public int Colour_R
        {
            get
            {
                return Preferences.Get(nameof(Colour_R), 0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Colour_R), value, LocalFilename);
            }
        }

        public int Colour_G
        {
            get
            {
                return Preferences.Get(nameof(Colour_G), 120, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Colour_G), value, LocalFilename);
            }
        }

        public int Colour_B
        {
            get
            {
                return Preferences.Get(nameof(Colour_B), 215, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Colour_B), value, LocalFilename);
            }
        }

        public int Colour_A
        {
            get
            {
                // Opaque until changed.
                return Preferences.Get(nameof(Colour_A), 255, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Colour_A), value, LocalFilename);
            }
        }

        /// <summary>
        /// The int overload of Color.FromRgba divides each part by 255, so the defaults give red 0,
        /// green 120/255 ≈ 0.47, blue 215/255 ≈ 0.84 and alpha 1.
        /// </summary>
        public Color BarBackgroundColor
        {
            get
            {
                return Color.FromRgba(Colour_R, Colour_G, Colour_B, Colour_A);
            }
        }

        /// <summary>
        /// Fixed at white whatever colour the bar is given.
        /// </summary>
        public Color BarTextColor
        {
            get
            {
                return Color.White;
            }
        }
    }
}
