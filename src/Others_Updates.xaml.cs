/*
 * Builds a page that lists what changed in the current app version, with the title taken from the
 * application's full version name. Entries pair a right-aligned dash header with a detail label,
 * and RemoteDraw exposes the page's content stack so other code can add views to it.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;

namespace Solar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Others_Updates : ContentPage
    {
        public StackLayout RemoteDraw { get { return ViewContent; } }

        /// <summary>
        /// InitializeComponent has to run first, since it creates the XAML-named SystemInfo,
        /// ContentInfo and ViewContent elements that the lines below use.
        /// </summary>
        public Others_Updates()
        {
            InitializeComponent();

            var appInfo = new Application_Information();

            Title = "Updates for Version " + appInfo.App.FullName;

            // Both labels are pinned to the top, so a detail that wraps over several lines keeps
            // the dash beside its first line.
            SystemInfo.Header = new Xamarin.Forms.Label() { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "-" };
            SystemInfo.Detail = new Xamarin.Forms.Label() { VerticalOptions = LayoutOptions.Start, Text = "New Algorithm for Solar Calculator." };

            // ContentInfo uses the same header and detail layout as SystemInfo.
            ContentInfo.Header = new Xamarin.Forms.Label() { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "-" };
            ContentInfo.Detail = new Xamarin.Forms.Label() { VerticalOptions = LayoutOptions.Start, Text = "Updated Terms of Use and Privacy Policy." };

            ContentInfo.Header = new Xamarin.Forms.Label() { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "-" };
            ContentInfo.Detail = new Xamarin.Forms.Label() { VerticalOptions = LayoutOptions.Start, Text = "Updated User Interface." };

            ContentInfo.Header = new Xamarin.Forms.Label() { HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Start, Text = "-" };
            ContentInfo.Detail = new Xamarin.Forms.Label() { VerticalOptions = LayoutOptions.Start, Text = "Updated User Guide." };
        }
	}
}
