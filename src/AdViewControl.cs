using Xamarin.Forms;

namespace Solar
{
    /// <summary>
    /// Stand-in for the ad banner: the ad service is not rebuilt here, so the banner is an empty
    /// view.
    /// </summary>
    public class AdViewControl : ContentView { }
}
