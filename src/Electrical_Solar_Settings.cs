/*
 * Stores one flag, Automatic, in the "EEE_Solar_Settings" preference store. It reads false until
 * it is set.
 */
using Xamarin.Essentials;

namespace Solar
{
    public class Electrical_Solar_Settings : Application_IO_DataStorage_Filename
    {
        public Electrical_Solar_Settings() : base(ItemType.EEE_Solar.ToString() + '_' + ItemClass.Settings.ToString()) { }

        public bool Automatic
        {
            get
            {
                return Preferences.Get(nameof(Automatic), false, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(Automatic), value, LocalFilename);
            }
        }
    }
}
