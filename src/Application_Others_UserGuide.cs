/*
 * Persists one integer under the key "UserGuide" in the preference store named
 * "UserGuide_Settings". The getter returns 0 until a value is set.
 */
using Xamarin.Essentials;

namespace Solar
{
    public class Application_Others_UserGuide : Application_IO_DataStorage_Filename
    {
        public Application_Others_UserGuide() : base(ItemType.UserGuide.ToString() + '_' + ItemClass.Settings.ToString()) { }

        public int UserGuide
        {
            get
            {
                return Preferences.Get(nameof(UserGuide), 0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(UserGuide), value, LocalFilename);
            }
        }
    }
}
