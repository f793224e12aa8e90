// Stand-in for the phone's screen and touch: it starts the app, prints the page on top as text and
// carries out typed commands on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public class Phone_Device : IDisposable
    {
        private Phone_Thread UI { get; } = new Phone_Thread();

        private TextWriter ConsoleOut { get; } = Console.Out;

        private StringWriter Printed { get; } = new StringWriter();

        private Phone_Navigation ModalStack { get; } = new Phone_Navigation();

        private List<object> Dialogues { get; } = new List<object>();

        private List<(Element View, string[] Texts)> Numbered { get; } = new List<(Element, string[])>();

        private FlyoutPage Main { get; set; }

        public Phone_Device()
        {
            // What the phone's own apps print is gathered and shown before the next screen.
            Console.SetOut(TextWriter.Synchronized(Printed));
            Device.PlatformServices = new Phone_Platform(UI);
            Device.Info = new Phone_Info();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, Phone_Resources>();
            // Alerts and action sheets are held in a list until an answer command, rather than
            // shown as native dialogs as on Android.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (Sender, Alert) => Dialogues.Add(Alert));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (Sender, Sheet) => Dialogues.Add(Sheet));
            UI.Invoke(() =>
            {
                Application App = new Solar.App();
                App.NavigationProxy.Inner = ModalStack;
                Main = (FlyoutPage)App.MainPage;
                // No renderer is ever created, so the flag that a renderer would set is set by
                // hand here; Render does the same for each page it prints.
                Main.IsPlatformEnabled = true;
            });
        }

        /// <summary>
        /// Carries out one command and gives back what was printed and the screen after it.
        /// </summary>
        public string Send(string Line)
        {
            string[] Words = Line.Trim().Split(' ', 2);
            string Argument = Words.Length > 1 ? Words[1] : "";
            UI.Invoke(() => Run(Words[0], Argument));
            return Show();
        }

        /// <summary>
        /// Waits for the app to settle, then gives back what was printed and the screen.
        /// </summary>
        public string Show()
        {
            UI.WaitIdle();
            if (UI.Crash != null)
                throw new InvalidOperationException("The app stopped: " + UI.Crash, UI.Crash);
            string Screen = "";
            UI.Invoke(() => Screen = Render());
            string Device = Printed.ToString();
            Printed.GetStringBuilder().Clear();
            return Device + Screen;
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            Console.SetOut(ConsoleOut);
        }

        private void Run(string Command, string Argument)
        {
            // X is the first word for type, and everything before the last word for pick and set.
            string Last = Argument.Split(' ').Last();
            string Front = Argument.Contains(' ') ? Argument.Substring(0, Argument.LastIndexOf(' ')) : Argument;
            switch (Command)
            {
                // The menu button sits on the navigation bar, so a detail page without one has none.
                case "menu": if (Main.IsPresented || Main.Detail is NavigationPage) Main.IsPresented = !Main.IsPresented; break;
                case "show": break;
                case "tap": Tap(Find(Argument)); break;
                case "type":
                    string[] Parts = Argument.Split(' ', 2);
                    if (Find(Parts[0]) is Entry TextBox)
                    {
                        // The whole text is set in one step and Completed is sent straight away,
                        // whereas a keyboard changes Text key by key and sends Completed only on
                        // its action key.
                        TextBox.Text = Parts.Length > 1 ? Parts[1] : "";
                        TextBox.SendCompleted();
                    }
                    break;
                case "pick": if (Find(Front) is Picker ComboBox && int.TryParse(Last, out int Item)) ComboBox.SelectedIndex = Item; break;
                case "toggle": if (Find(Argument) is Switch Toggle) Toggle.IsToggled = !Toggle.IsToggled; break;
                case "set":
                    switch (Find(Front))
                    {
                        // A slider, date or time takes its new value in one step, with no drag or
                        // picker dialog in between.
                        case Slider Bar when double.TryParse(Last, NumberStyles.Float, CultureInfo.InvariantCulture, out double Value): Bar.Value = Value; break;
                        case DatePicker Date when DateTime.TryParseExact(Last, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime Day): Date.Date = Day; break;
                        case TimePicker Time when TimeSpan.TryParseExact(Last, @"hh\:mm", CultureInfo.InvariantCulture, out TimeSpan Clock): Time.Time = Clock; break;
                    }
                    break;
                case "answer": Answer(Argument); break;
                default: Console.WriteLine("[device] Unknown command: " + Command); break;
            }
        }

        private Element Find(string Target)
        {
            if (int.TryParse(Target, out int Index) && Index >= 1 && Index <= Numbered.Count)
                return Numbered[Index - 1].View;
            Element Found = Numbered.FirstOrDefault(Item => Item.Texts.Contains(Target)).View;
            if (Found == null)
                Console.WriteLine("[device] Nothing on the screen is " + Target);
            return Found;
        }

        private static void Tap(Element Target)
        {
            // A tap reaches only tap gestures and enabled buttons; tapping anything else does
            // nothing here, whereas on a device it could focus an entry or flip a switch.
            if (Target is View Tapped && Tapped.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                foreach (TapGestureRecognizer Gesture in Tapped.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                    Gesture.SendTapped(Tapped);
            else if (Target is Button Press && Press.IsEnabled)
                Press.SendClicked();
        }

        private void Answer(string Text)
        {
            switch (Dialogues.FirstOrDefault())
            {
                case AlertArguments Alert when Text == Alert.Accept || Text == Alert.Cancel:
                    Dialogues.RemoveAt(0);
                    Alert.SetResult(Text == Alert.Accept);
                    break;
                case ActionSheetArguments Sheet when Text == Sheet.Cancel || Sheet.Buttons.Contains(Text):
                    Dialogues.RemoveAt(0);
                    Sheet.SetResult(Text);
                    break;
                default:
                    Console.WriteLine("[device] No open alert has the button " + Text);
                    break;
            }
        }

        private string Render()
        {
            Numbered.Clear();
            StringBuilder Screen = new StringBuilder();
            Page Top = ModalStack.ModalStack.LastOrDefault();
            string Title = Top == null ? "" : " (modal)";
            if (Top == null && Main.IsPresented)
                Top = Main.Flyout;
            else if (Top == null && Main.Detail is NavigationPage Navigation)
            {
                Top = Navigation.CurrentPage;
                Color Bar = Navigation.BarBackgroundColor;
                Title += $" bar #{(int)Math.Round(Bar.R * 255):X2}{(int)Math.Round(Bar.G * 255):X2}{(int)Math.Round(Bar.B * 255):X2}{(int)Math.Round(Bar.A * 255):X2}";
            }
            Top ??= Main.Detail;
            Top.IsPlatformEnabled = true;
            Screen.AppendLine($"== {Top.Title} =={Title}");
            Draw(Top, false, Screen);
            switch (Dialogues.FirstOrDefault())
            {
                case AlertArguments Alert:
                    Screen.AppendLine($"-- {Alert.Title} --").AppendLine(Alert.Message);
                    Screen.AppendLine("answer: " + string.Join(" | ", new[] { Alert.Accept, Alert.Cancel }.Where(Text => Text != null)));
                    break;
                case ActionSheetArguments Sheet:
                    Screen.AppendLine($"-- {Sheet.Title} --");
                    Screen.AppendLine("answer: " + string.Join(" | ", Sheet.Buttons.Append(Sheet.Cancel).Where(Text => !string.IsNullOrEmpty(Text))));
                    break;
            }
            return Screen.ToString();
        }

        /// <summary>
        /// Prints the visible views in tree order. A view with a tap gesture takes the text of the
        /// labels inside it, and a grid row of labels prints as one line.
        /// </summary>
        private void Draw(Element Item, bool InTapped, StringBuilder Screen)
        {
            if (Item is VisualElement Visual && !Visual.IsVisible)
                return;
            if (Item is View Tapped && Tapped.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                Number(Screen, Tapped, "tap", Labels(Tapped).ToArray());
                InTapped = true;
            }
            switch (Item)
            {
                case Label Text when !InTapped && !string.IsNullOrEmpty(Text.Text): Screen.AppendLine(Printable(Text.Text)); break;
                case Button Press: Number(Screen, Press, Press.IsEnabled ? "button" : "button (disabled)", Printable(Press.Text ?? "")); break;
                case Entry TextBox: Number(Screen, TextBox, "entry", TextBox.Text ?? ""); break;
                case Picker ComboBox: Number(Screen, ComboBox, "picker", ComboBox.SelectedItem?.ToString() ?? ""); break;
                case Switch Toggle: Number(Screen, Toggle, "switch", Toggle.IsToggled ? "on" : "off"); break;
                case Slider Bar: Number(Screen, Bar, "slider", Bar.Value.ToString(CultureInfo.InvariantCulture)); break;
                case DatePicker Date: Number(Screen, Date, "date", Date.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)); break;
                case TimePicker Time: Number(Screen, Time, "time", Time.Time.ToString(@"hh\:mm", CultureInfo.InvariantCulture)); break;
            }
            IEnumerable<Element> Children = Item is ContentPage Content ? new[] { Content.Content } : (Item as ILayoutController)?.Children ?? Enumerable.Empty<Element>();
            foreach (IGrouping<int, Element> Row in Children.Where(Child => Child != null).GroupBy(Child => Item is Grid ? Grid.GetRow(Child) : 0))
            {
                if (Item is Grid && !InTapped && Row.All(Child => Child is Label Text && Text.GestureRecognizers.Count == 0))
                {
                    string Line = string.Join(" ", Row.SelectMany(Labels));
                    if (Line != "") Screen.AppendLine(Line);
                }
                else
                    foreach (Element Child in Row) Draw(Child, InTapped, Screen);
            }
        }

        private static IEnumerable<string> Labels(Element Item)
        {
            if (Item is VisualElement Visual && !Visual.IsVisible)
                yield break;
            if (Item is Label Text && !string.IsNullOrEmpty(Text.Text))
                yield return Printable(Text.Text);
            foreach (Element Child in (Item as ILayoutController)?.Children ?? Enumerable.Empty<Element>())
                foreach (string Inner in Labels(Child))
                    yield return Inner;
        }

        private void Number(StringBuilder Screen, Element View, string Kind, params string[] Texts)
        {
            Numbered.Add((View, Texts));
            Screen.AppendLine($"[{Numbered.Count}] {Kind}: {string.Join(" ", Texts)}");
        }

        /// <summary>
        /// Glyphs of the private-use area print as their code, such as U+F0349.
        /// </summary>
        private static string Printable(string Text)
        {
            StringBuilder Shown = new StringBuilder();
            for (int Index = 0; Index < Text.Length; Index += char.IsSurrogatePair(Text, Index) ? 2 : 1)
            {
                int Code = char.ConvertToUtf32(Text, Index);
                Shown.Append(Code >= 0xE000 && Code <= 0xF8FF || Code >= 0xF0000 ? $"U+{Code:X4}" : char.ConvertFromUtf32(Code));
            }
            return Shown.ToString();
        }
    }
}
