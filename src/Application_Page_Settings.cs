/*
 * Keeps the paging state of one item type in Xamarin.Essentials preferences. Each ItemType gets
 * its own store named "<type>_Settings", so lists of different types page and search
 * independently.
 */
using Xamarin.Essentials;

namespace Solar
{
    public class Application_Page_Settings : Application_IO_DataStorage_Filename
    {
        public Application_Page_Settings(ItemType ItemCAT) : base(ItemCAT.ToString() + '_' + ItemClass.Settings.ToString()) { }

        public int CurrentPage
        {
            get
            {
                return Preferences.Get(nameof(CurrentPage), 0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(CurrentPage), value, LocalFilename);
            }
        }

        public string SearchBoxText
        {
            get
            {
                // An unset search box reads as an empty string, not null.
                return Preferences.Get(nameof(SearchBoxText), "", LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(SearchBoxText), value, LocalFilename);
            }
        }
    }
}
