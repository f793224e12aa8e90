/*
 * Keeps the start-up state, whether the terms of use have been agreed to, in its own preferences
 * file, and reads and writes it on every access.
 */
using Xamarin.Essentials;

namespace Solar
{
    public class Application_Core_StartUp : Application_IO_DataStorage_Filename
    {
        public Application_Core_StartUp() : base(ItemType.Application_Core_StartUp.ToString()) { }

        public bool TermOfUse
        {
            get
            {
                // False until the agreement page's "I Agree." sets it.
                return Preferences.Get(nameof(TermOfUse), false, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(TermOfUse), value, LocalFilename);
            }
        }
    }
}
