/*
 * Shows an agreement page filled from Others_Policy; agreeing hides it, starts the progress ring,
 * sets TermOfUse and refreshes Package.Options.Core.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage_Core_Agreement : ContentPage
    {
        public MainPage_Core_Agreement()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because UpdateView is assigned when the XAML loads.
            UpdateView.Children.Add(new Others_Policy().RemoteDraw);
        }
        private async void AgreeButton_Click(object sender, EventArgs e)
        {
            IsVisible = false;
            Package.ProgressRing.IsActive = true;
            // The short await lets the UI thread draw the hidden page and active ring before the
            // refresh runs.
            await System.Threading.Tasks.Task.Delay(100);
            new Application_Core_StartUp
            {
                TermOfUse = true
            };
            Package.Options.Core.Refresh();
        }
    }
}
