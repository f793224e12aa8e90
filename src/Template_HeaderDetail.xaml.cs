/*
 * Lays out label–value pairs in a grid, one row per Header, with Detail views placed to its right
 * and an optional ":" separator label between them. Header, Detail and the Separator flags share
 * the ColumnCount and SeparatorSet state, so Separator must be set before Header, and each row's
 * Detail calls must come after its Header. Title and Description hide themselves when blank, and
 * Insert views go into a separate panel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solar {
    ///<Summary>
    ///The template to display small pieces of information.
    /// </Summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Template_HeaderDetail : ContentView {

        public Template_HeaderDetail() {
            InitializeComponent();
        }

        /// <summary>
        /// Blank or whitespace text also hides the title, so an unset title takes no space.
        /// </summary>
        public string Title_Text { set { Title.Text = value; Title.IsVisible = !string.IsNullOrWhiteSpace(value); } }

        public FontAttributes Title_FontAttributes { set { Title.FontAttributes = value; } }

        public string Description_Text { set { Description.Text = value; Description.IsVisible = !string.IsNullOrWhiteSpace(value); } }

        public View Insert { set { InsertPanel.Children.Add(value); InsertPanel.IsVisible = true; } }

        public int InsertCount { get { return InsertPanel.Children.Count; } }

        public int Count { get { return InfoPanel.RowDefinitions.Count; } }

        public double RowSpacing { set { InfoPanel.RowSpacing = value; } }

        public double ColumnSpacing { set { InfoPanel.ColumnSpacing = value; } }

        public bool Separator { get; set; }

        public bool SkipFirstSeparator { get; set; }

        private bool SeparatorSet { get; set; }

        private int ColumnCount { get; set; }

        public bool ClearAnimation { set { MainFrame.HasShadow = false; MainFrame.Padding = new Thickness(0.0, 0.0, 0.0, 0.0); MainFrame.CornerRadius = 0.0f; MainFrame.BackgroundColor = Color.Transparent; } }

        public View Header { set {
                // Each header goes in column 0 of a newly appended Auto-height row, and later
                // Detail calls fill that row.
                ColumnCount = 0;
                InfoPanel.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0, GridUnitType.Auto) });
                if(InfoPanel.ColumnDefinitions.Count == 0) {
                    InfoPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0, GridUnitType.Auto) });
                }
                InfoPanel.Children.Add(value);
                Grid.SetRow(value, InfoPanel.RowDefinitions.Count - 1);
                Grid.SetColumn(value, ColumnCount);
                // Separator is read once per row here, so changing it after Header doesn't affect
                // the current row.
                SeparatorSet = Separator;
            }
        }

        public View Detail { set {
                if(SeparatorSet) {
                    // Columns are shared by all rows and added only when a row goes past the
                    // current count, so later rows reuse the widths created by earlier rows.
                    if(ColumnCount == InfoPanel.ColumnDefinitions.Count - 1) {
                        InfoPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0, GridUnitType.Auto) });
                    }
                    ++ColumnCount;
                    // With separators on, the first row gives columns 0 (header, Auto), 1
                    // (separator, Auto) and 2 (detail, Star).
                    Label SeparatorLabel = new Label { Text = SkipFirstSeparator ? "" : ":", HorizontalTextAlignment = TextAlignment.Center, VerticalOptions = LayoutOptions.Start };
                    InfoPanel.Children.Add(SeparatorLabel);
                    Grid.SetRow(SeparatorLabel, InfoPanel.RowDefinitions.Count - 1);
                    Grid.SetColumn(SeparatorLabel, ColumnCount);
                    // Only the first separator is blanked, because the flag is reset after it is
                    // used.
                    SkipFirstSeparator = false;
                    SeparatorSet = false;
                }
                if(ColumnCount == InfoPanel.ColumnDefinitions.Count - 1) {
                    InfoPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                }
                ++ColumnCount;
                InfoPanel.Children.Add(value);
                Grid.SetRow(value, InfoPanel.RowDefinitions.Count - 1);
                Grid.SetColumn(value, ColumnCount);
            }
        }

        /// <summary>
        /// Also removes the column definitions, so the next Header rebuilds the columns from
        /// scratch.
        /// </summary>
        public void Clear() { ColumnCount = 0; InfoPanel.Children.Clear(); InfoPanel.RowDefinitions.Clear(); InfoPanel.ColumnDefinitions.Clear(); }
    }
}
