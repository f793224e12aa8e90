using Solar;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Package.Options
{
    /// <summary>
    /// The main page is handed over once at start, and every member below acts on it.
    /// </summary>
    public static class Core
    {
        private static MainPage CorePage { get; set; }

        public static Application_Core_Settings Settings { get; } = new Application_Core_Settings();

        public static void Initialise_CorePage(MainPage CorePage)
        {
            Core.CorePage = CorePage;
        }

        public static string CurrentPage
        {
            get
            {
                // Home until another page has been stored.
                return Preferences.Get(nameof(CurrentPage), "AA11", ItemType.Application_Core.ToString());
            }
            set
            {
                Preferences.Set(nameof(CurrentPage), value, ItemType.Application_Core.ToString());
            }
        }

        public static void Refresh()
        {
            CorePage.Refresh();
        }

        public static void FindDetail(string DetailId)
        {
            CorePage.FindDetail(DetailId);
        }

        /// <summary>
        /// The page is shown modally over the main page and closes itself with PopModalAsync.
        /// </summary>
        public static void PushPage(Page SamplePage)
        {
            _ = CorePage.Navigation.PushModalAsync(SamplePage);
        }

        public static Task DisplayAlert(string Title, string Message, string Cancel)
        {
            return CorePage.DisplayAlert(Title, Message, Cancel);
        }

        public static Task<string> DisplayActionSheet(string Title, string Cancel, string Destruction, params string[] Buttons)
        {
            return CorePage.DisplayActionSheet(Title, Cancel, Destruction, Buttons);
        }
    }
}
