/*
 * Shows a searchable list of the items in one category, filtered by search text that is stored in
 * per-category settings. The constructor runs the search handler once to fill the list from the
 * stored text. Later searches trim the box and rebuild only when the text has changed. Each
 * handler turns on the shared progress ring and awaits a short delay before its work, then turns
 * the ring off.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage_Item_Page
    {
        Application_Page_Settings Settings { get; }

        bool HasLoaded { get; set; } = false;

        ItemType ItemCAT { get; set; } = ItemType.Unknown;

        public MainPage_Item_Page(ItemType ItemCAT) 
        {
            InitializeComponent();

            if (ItemCAT == ItemType.EEE_Solar)
            {
                Title = "Solar Calculator";
            }

            this.ItemCAT = ItemCAT;
            Settings = new Application_Page_Settings(ItemCAT);
            // The handler is async void and is not awaited, so the constructor returns once the
            // delay starts, before the list is built.
            SearchButton_Click(this, new EventArgs());
        }

        private async void SearchButton_Click(object sender, EventArgs e)
        {
            Package.ProgressRing.IsActive = true;
            await Task.Delay(100);

            // HasLoaded is false only for this first call from the constructor, which copies the
            // stored text into the box.
            if (!HasLoaded)
            {
                SearchBox.Text = Settings.SearchBoxText;
                HasLoaded = true;
            }
            else
            {
                SearchBox.Text = SearchBox.Text.Trim();
                // If the stored text is "panel" and the box holds " panel ", trimming makes them
                // equal, so the list is not rebuilt.
                if (Settings.SearchBoxText != SearchBox.Text)
                {
                    Settings.SearchBoxText = SearchBox.Text;
                }
                else
                {
                    Package.ProgressRing.IsActive = false;
                    return;
                }
            }      

            InfoPanel.Children.Clear();
            Application_IO_Information_Core master = new Application_IO_Information_Core(ItemCAT);
            foreach (var item in master.GetLocal.OrderBy(x => x.Key))
            {
                // Blank text keeps every entry; otherwise the match is a case-insensitive
                // substring, so "Pan" matches "Solar Panel".
                if (string.IsNullOrWhiteSpace(Settings.SearchBoxText) || item.Value.ToString().ToLower().Contains(Settings.SearchBoxText.ToLower()))
                {
                    Application_IO_Information info = new Application_IO_Information(ItemCAT, item.Key, item.Value, false);
                    if (info.Available)
                        InfoPanel.Children.Add(new MainPage_Item_Template(info, ItemCAT, info.Name, true));
                }
            }
            if (InfoPanel.Children.Count == 0)
            {
                InfoPanel.Children.Add(
                      new Label
                      {
                          HorizontalTextAlignment = TextAlignment.Center,
                          Text = "No Result. Search Again Maybe?"
                      }
                );
            }
            Package.ProgressRing.IsActive = false;
        }

        private async void AddButton_Click(object sender, EventArgs e)
        {
            Package.ProgressRing.IsActive = true;
            await Task.Delay(100);

            new MainPage_Item_Add().Add(ItemCAT, null);
            Package.ProgressRing.IsActive = false;
        }

        private async void AdvancedButton_Click(object sender, EventArgs e)
        {
            Package.ProgressRing.IsActive = true;
            await Task.Delay(100);

            // Only EEE_Solar has a case; any other category just clears the ring.
            switch (ItemCAT)
            {
                case ItemType.EEE_Solar:
                    _ = Package.Options.Core.DisplayAlert("Notice", "No advanced function is available.", "OK");
                    break;
            }
            Package.ProgressRing.IsActive = false;
        }
    }
}
