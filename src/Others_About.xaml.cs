/*
 * Builds an About page that fills two views, DevInfo and DOSInfo, with header and detail labels.
 * The labels show development tools, OS versions and the app version. Version text comes from one
 * Application_Information instance, and the remaining texts are fixed strings.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Others_About : ContentPage
    {
        public Others_About ()
        {
            // This must run first, because it creates the XAML-named DevInfo and DOSInfo that the
            // following lines assign to.
            InitializeComponent();

            // appInfo supplies every FullName shown below, covering the minimum, target and
            // current OS and the app itself.
            Application_Information appInfo = new Application_Information();
            // Each header label is end-aligned and each detail label keeps default text alignment;
            // both sit at the vertical start.
            DevInfo.Header = new Label { Text = "IDE", VerticalOptions = LayoutOptions.Start, HorizontalTextAlignment = TextAlignment.End };
            DevInfo.Detail = new Label { Text = "Visual Studio Community 2019", VerticalOptions = LayoutOptions.Start };
            DevInfo.Header = new Label { Text = "Platform", VerticalOptions = LayoutOptions.Start, HorizontalTextAlignment = TextAlignment.End };
            DevInfo.Detail = new Label { Text = "Xamarin.Forms (Android)", VerticalOptions = LayoutOptions.Start };
            DevInfo.Header = new Label { Text = "Minimum OS Version", VerticalOptions = LayoutOptions.Start, HorizontalTextAlignment = TextAlignment.End };
            DevInfo.Detail = new Label { Text = appInfo.OS.Minimum.FullName, VerticalOptions = LayoutOptions.Start };
            DevInfo.Header = new Label { Text = "Target OS Version", VerticalOptions = LayoutOptions.Start, HorizontalTextAlignment = TextAlignment.End };
            DevInfo.Detail = new Label { Text = appInfo.OS.Target.FullName, VerticalOptions = LayoutOptions.Start };
            DevInfo.Header = new Label { Text = "Framework", VerticalOptions = LayoutOptions.Start, HorizontalTextAlignment = TextAlignment.End };
            DevInfo.Detail = new Label { Text = ".NET", VerticalOptions = LayoutOptions.Start };
            DevInfo.Header = new Label { Text = "Application Version", VerticalOptions = LayoutOptions.Start, HorizontalTextAlignment = TextAlignment.End };
            DevInfo.Detail = new Label { Text = appInfo.App.FullName, VerticalOptions = LayoutOptions.Start };

            // Current OS is shown apart from the minimum and target values above.
            DOSInfo.Header = new Label { Text = "Version", VerticalOptions = LayoutOptions.Start, HorizontalTextAlignment = TextAlignment.End };
            DOSInfo.Detail = new Label { Text = appInfo.OS.Current.FullName, VerticalOptions = LayoutOptions.Start };
        }
    }
}
