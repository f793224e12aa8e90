using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace Solar
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class Home : ContentPage
    {
        public Home()
        {
            InitializeComponent();

            // UpdateView is only declared in XAML, so this must run after InitializeComponent or
            // the field is still null.
            UpdateView.Children.Add(new Others_Updates().RemoteDraw);
        }
    }
}
