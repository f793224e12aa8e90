/*
 * A page that opens other apps' store listings in the system launcher and closes itself as a modal
 * page. Each tap handler turns on the shared Package.ProgressRing, waits 100 ms, performs its
 * action and then turns the ring off.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solar {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Others_Promote : ContentPage {
        public Others_Promote() {
            InitializeComponent();
        }

        /// <summary>
        /// The store address is picked by the tapped button's ClassId. An unmatched ClassId opens
        /// nothing but still toggles the ring, and TryOpenAsync's result is ignored.
        /// </summary>
        private async void Button_Click(object sender, EventArgs e) {
            Package.ProgressRing.IsActive = true;
            await Task.Delay(100);
            switch ((sender as Button).ClassId) {
                case "MAS_UWP":
                    await Launcher.TryOpenAsync(new Uri("https://www.microsoft.com/store/apps/MAS_STORE_ID"));
                    break;
                case "MAS_Droid":
                    await Launcher.TryOpenAsync(new Uri("https://play.google.com/store/apps/details?id=MAS_PACKAGE_ID"));
                    break;
                case "Solar_Droid":
                    await Launcher.TryOpenAsync(new Uri("https://play.google.com/store/apps/details?id=SOLAR_PACKAGE_ID"));
                    break;
                case "SPTG_UWP":
                    await Launcher.TryOpenAsync(new Uri("https://www.microsoft.com/store/apps/SPTG_STORE_ID"));
                    break;
                case "SPTG_Droid":
                    await Launcher.TryOpenAsync(new Uri("https://play.google.com/store/apps/details?id=SPTG_PACKAGE_ID"));
                    break;
            }
            Package.ProgressRing.IsActive = false;
        }

        /// <summary>
        /// The page is hidden before the modal pop, and the ring is switched off only after
        /// PopModalAsync completes.
        /// </summary>
        private async void CloseButton_Click(object sender, EventArgs e) {
            IsVisible = false;
            Package.ProgressRing.IsActive = true;
            await Task.Delay(100);
            await Navigation.PopModalAsync();
            Package.ProgressRing.IsActive = false;
        }
    }
}
