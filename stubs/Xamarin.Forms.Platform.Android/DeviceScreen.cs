// Stands in for the phone's display and touch screen (what Forms' Android renderers show and receive):
// a text console that prints the shown page, alerts and choices, and takes commands one per line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static class DeviceScreen
    {
        // One line of the shown page; numbered when it can be touched (View) or is a list row (Cell).
        sealed class Line
        {
            public string Text;
            public Element View;
            public ListView List;
            public Cell Cell;
            public int Group = -1, Index;
        }

        static readonly object sync = new object();
        static readonly List<Page> popups = new List<Page>();
        static readonly List<Page> appearedPopups = new List<Page>();
        static readonly List<object> dialogs = new List<object>();
        static TextWriter output = Console.Out;
        static TaskCompletionSource<string> camera;
        static Application app;
        static Page shownPage, shownPopup;
        static bool refreshQueued;
        static Element lastTapped;
        static int taps;

        internal static void Print(string text)
        {
            lock (sync)
                output.WriteLine(text);
        }

        // An exception the app let through (it would stop the app on the phone): one line here, the trace on stderr.
        internal static void Crash(Exception e)
        {
            Print("[exception] " + e.GetType().FullName + ": " + e.Message);
            Console.Error.WriteLine(e);
        }

        public static void PushPopup(Page popup)
        {
            lock (sync)
                popups.Add(popup);
            popup.IsPlatformEnabled = true;
            QueueRefresh();
        }

        public static void PopPopup()
        {
            lock (sync)
                if (popups.Count > 0)
                    popups.RemoveAt(popups.Count - 1);
            QueueRefresh();
        }

        public static Task<string> OpenCamera()
        {
            var opened = new TaskCompletionSource<string>();
            Interlocked.Exchange(ref camera, opened)?.TrySetResult(null);
            Print("CAMERA open (scan FILE / cancel)");
            return opened.Task;
        }

        // Runs the action on the UI thread, waits for it, then lets the UI settle.
        public static void Invoke(Action action)
        {
            UiThread.Instance.Invoke(action);
            UiThread.Instance.Settle();
        }

        internal static void Load(Application application)
        {
            Application.Current = app = application;
            MessagingCenter.Subscribe<Page, AlertArguments>(sync, Page.AlertSignalName, (p, a) => OpenDialog(a));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(sync, Page.ActionSheetSignalName, (p, a) => OpenDialog(a));
            app.ModalPushed += (s, e) => QueueRefresh();
            app.ModalPopped += (s, e) => QueueRefresh();
            app.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName != nameof(Application.MainPage))
                    return;
                // As on Android, a new main page replaces the modal pages shown over the old one,
                // whose navigation still goes through the application: what they push shows over it.
                while (app.MainPage.Navigation.ModalStack.Count > 0)
                    app.MainPage.Navigation.PopModalAsync(false).Result.NavigationProxy.Inner = app.NavigationProxy;
                QueueRefresh();
            };
            QueueRefresh();
        }

        static void QueueRefresh()
        {
            lock (sync)
            {
                if (refreshQueued)
                    return;
                refreshQueued = true;
            }
            UiThread.Instance.Enqueue(Refresh);
        }

        // Brings the screen up to date: the shown page is platform-enabled, gets Appearing, and is printed.
        static void Refresh()
        {
            Page popup;
            lock (sync)
            {
                refreshQueued = false;
                popup = popups.LastOrDefault();
            }
            var modals = app?.MainPage?.Navigation.ModalStack;
            var page = modals == null ? null : modals.Count > 0 ? modals[modals.Count - 1] : app.MainPage;
            if (page == shownPage && popup == shownPopup)
                return;
            if (page != shownPage)
                shownPage?.SendDisappearing();
            foreach (var gone in appearedPopups.Where(p => !popups.Contains(p)).ToList())
            {
                appearedPopups.Remove(gone);
                gone.SendDisappearing();
            }
            shownPage = page;
            shownPopup = popup;
            if (popup != null && !appearedPopups.Contains(popup))
                appearedPopups.Add(popup);
            page?.SendAppearing();
            popup?.SendAppearing();
            if ((popup ?? page) != null)
                Print(Describe(popup ?? page, null));
            foreach (var shown in new[] { page, popup })
                for (var p = shown; p != null; p = (p as IPageContainer<Page>)?.CurrentPage)
                    p.IsPlatformEnabled = true;
        }

        // The page as text; lines collects its numbered elements.
        static string Describe(Page page, List<Line> numbered)
        {
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
                page = container.CurrentPage;
            var lines = new List<Line>();
            if (page is ContentPage content)
                Walk(content.Content, lines);
            var text = new StringBuilder("=== " + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : " \"" + page.Title + "\""));
            int n = 0;
            foreach (var line in lines)
            {
                var number = line.View != null || line.Cell != null ? "[" + ++n + "] " : "    ";
                text.Append(Environment.NewLine).Append(number).Append(line.Text?.Replace("\n", "\n    "));
                if (number != "    ")
                    numbered?.Add(line);
            }
            return text.ToString();
        }

        static void Add(List<Line> lines, string text, Element view) => lines.Add(new Line { Text = text, View = view });

        static string Off(VisualElement v) => v.IsEnabled ? "" : " (disabled)";

        static string Field(string kind, string text, string placeholder, VisualElement v) =>
            kind + ": \"" + text + "\"" + (string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(placeholder) ? " (" + placeholder + ")" : "") + Off(v);

        static List<TapGestureRecognizer> Taps(Element e)
        {
            var list = (e as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() ?? new List<TapGestureRecognizer>();
            if (e is Label label && label.FormattedText != null)
                list.AddRange(label.FormattedText.Spans.SelectMany(s => s.GestureRecognizers.OfType<TapGestureRecognizer>()));
            return list;
        }

        // The visible elements under e, in layout order.
        static void Walk(Element e, List<Line> lines)
        {
            if (e == null || e is VisualElement visual && !visual.IsVisible)
                return;
            bool tappable = Taps(e).Count > 0;
            switch (e)
            {
                case Label l:
                    var text = l.FormattedText?.ToString() ?? l.Text;
                    if (tappable || !string.IsNullOrEmpty(text))
                        Add(lines, text, tappable ? l : null);
                    return;
                case Button b:
                    Add(lines, "[" + b.Text + "]" + Off(b), b);
                    return;
                case Entry en:
                    Add(lines, Field("Entry", en.Text, en.Placeholder, en), en);
                    return;
                case Editor ed:
                    Add(lines, Field("Editor", ed.Text, ed.Placeholder, ed), ed);
                    return;
                case SearchBar sb:
                    Add(lines, Field("Search", sb.Text, sb.Placeholder, sb), sb);
                    return;
                case Switch s:
                    Add(lines, "Switch: " + (s.IsToggled ? "on" : "off") + Off(s), s);
                    return;
                case Picker p:
                    Add(lines, "Picker " + p.Title + ": " + (p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : "-")
                        + " (" + string.Join(", ", p.Items.Select((item, i) => i + " " + item)) + ")" + Off(p), p);
                    return;
                case ActivityIndicator a:
                    if (a.IsRunning)
                        Add(lines, "(busy...)", null);
                    return;
                case ProgressBar bar:
                    Add(lines, "Progress: " + (int)(bar.Progress * 100) + "%", null);
                    return;
                case ListView list:
                    Rows(list, lines);
                    return;
                case Image _:
                case ImageButton _:
                case BoxView _:
                    if (tappable || e is ImageButton)
                        Add(lines, "(image)", e);
                    return;
            }
            if (tappable)
                Add(lines, "(tap)", e);
            if (e is ILayoutController layout)
            {
                IEnumerable<Element> children = layout.Children;
                if (e is Grid)
                    children = children.OrderBy(c => Grid.GetRow(c)).ThenBy(c => Grid.GetColumn(c));
                foreach (var child in children.ToList())
                    Walk(child, lines);
            }
        }

        static void Rows(ListView list, List<Line> lines)
        {
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (!list.IsGroupingEnabled)
            {
                for (int i = 0; i < items.Count; i++)
                    lines.Add(new Line { Text = CellText(items[i]), List = list, Cell = items[i], Index = i });
                return;
            }
            for (int g = 0; g < items.Count; g++)
            {
                var group = items.GetGroup(g);
                var key = group.BindingContext;
                var name = list.GroupHeaderTemplate != null ? CellText(group.HeaderContent) : list.GroupDisplayBinding != null ? group.Name
                    : (key?.GetType().GetProperty("Key")?.GetValue(key) ?? key)?.ToString();
                Add(lines, "-- " + name, null);
                for (int i = 0; i < group.Count; i++)
                    lines.Add(new Line { Text = CellText(group[i]), List = list, Cell = group[i], Group = g, Index = i });
            }
        }

        static string CellText(Cell cell)
        {
            switch (cell)
            {
                case TextCell t:
                    return t.Text + (string.IsNullOrEmpty(t.Detail) ? "" : " - " + t.Detail);
                case ViewCell v:
                    var lines = new List<Line>();
                    Walk(v.View, lines);
                    return string.Join(" | ", lines.Select(l => l.Text)) + Background(v.View);
                default:
                    return cell?.ToString();
            }
        }

        // A row's colour: the first background set on its view or the first child down from it.
        static string Background(Element e)
        {
            while (e is VisualElement v && v.BackgroundColor == Color.Default)
                e = (e as ILayoutController)?.Children.FirstOrDefault();
            return e is VisualElement shown ? " (" + shown.BackgroundColor.ToHex() + ")" : "";
        }

        static void OpenDialog(object dialog)
        {
            lock (sync)
            {
                dialogs.Add(dialog);
                if (dialogs.Count == 1)
                    PrintDialog();
            }
        }

        static void PrintDialog()
        {
            if (dialogs.FirstOrDefault() is AlertArguments a)
                Print("ALERT " + a.Title + ": " + a.Message + " [" + (a.Accept == null ? "" : a.Accept + " / ") + a.Cancel + "]");
            else if (dialogs.FirstOrDefault() is ActionSheetArguments s)
                Print("CHOICE " + s.Title + string.Concat(Choices(s).Select((c, i) => Environment.NewLine + "  [" + (i + 1) + "] " + c))
                    + (s.Cancel == null ? "" : Environment.NewLine + "  [0] " + s.Cancel));
        }

        static List<string> Choices(ActionSheetArguments s) => s.Buttons.Concat(s.Destruction == null ? new string[0] : new[] { s.Destruction }).ToList();

        // Answers the open alert or choice: true/false for an alert, the chosen button (k from 1) or cancel.
        static void Answer(bool accept, int choice)
        {
            object dialog, waiting;
            lock (sync)
            {
                dialog = dialogs[0];
                dialogs.RemoveAt(0);
                waiting = dialogs.FirstOrDefault();
            }
            if (dialog is AlertArguments a)
                a.SetResult(accept && a.Accept != null);
            else if (dialog is ActionSheetArguments s)
            {
                var choices = Choices(s);
                s.SetResult(choice >= 1 && choice <= choices.Count ? choices[choice - 1] : s.Cancel);
            }
            // A dialog opened by the answer printed itself; one that was waiting behind is shown now.
            if (waiting != null)
                lock (sync)
                    PrintDialog();
        }

        // The command loop; returns on quit or at the end of the input.
        public static void Run(TextReader input, TextWriter output)
        {
            DeviceScreen.output = output;
            bool echo = input != Console.In || Console.IsInputRedirected;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                    continue;
                if (echo)
                    Print("> " + line);
                var words = line.Split(new[] { ' ' }, 2);
                var command = words[0].ToLowerInvariant();
                var rest = words.Length > 1 ? words[1].Trim() : "";
                if (command == "quit")
                    return;
                if (command == "wait")
                {
                    if (double.TryParse(rest.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) && seconds >= 0)
                        Thread.Sleep(TimeSpan.FromSeconds(seconds));
                    else
                        Print("? wait S (seconds)");
                }
                else
                {
                    try
                    {
                        UiThread.Instance.Invoke(() => Execute(command, rest));
                    }
                    catch (Exception e)
                    {
                        Crash(e);
                    }
                }
                UiThread.Instance.Settle();
                UiThread.Instance.Invoke(Refresh);
            }
        }

        static void Execute(string command, string rest)
        {
            if (command != "tap")
                lastTapped = null;
            bool dialogOpen;
            lock (sync)
                dialogOpen = dialogs.Count > 0;
            var args = rest.Split(new[] { ' ' }, 2);
            var top = shownPopup ?? shownPage;
            switch (command)
            {
                case "show":
                    if (top != null)
                        Print(Describe(top, null));
                    lock (sync)
                        PrintDialog();
                    if (camera != null)
                        Print("CAMERA open (scan FILE / cancel)");
                    return;
                case "ok":
                case "yes":
                case "no":
                    if (!dialogOpen || dialogs[0] is ActionSheetArguments && command != "no")
                        Print(dialogOpen ? "? choose K" : "? no alert open");
                    else
                        Answer(command != "no", 0);
                    return;
                case "choose":
                    if (!dialogOpen || !(dialogs[0] is ActionSheetArguments))
                        Print("? no choice open");
                    else if (int.TryParse(rest, out int k))
                        Answer(false, k);
                    else
                        Print("? choose K");
                    return;
                case "back":
                    if (dialogOpen)
                        Answer(false, 0);
                    else if (camera != null)
                        Interlocked.Exchange(ref camera, null)?.TrySetResult(null);
                    else if (top != null && !top.SendBackButtonPressed())
                    {
                        // As Rg.Plugins.Popup does, a popup that doesn't handle back is closed.
                        if (top == shownPopup)
                            PopPopup();
                        else
                            Print("(back not handled: Android would leave the app)");
                    }
                    return;
                case "scan":
                case "cancel":
                    var opened = Interlocked.Exchange(ref camera, null);
                    if (opened == null)
                        Print("? the camera is not open");
                    else if (command == "scan" && rest.Length == 0)
                    {
                        camera = opened;
                        Print("? scan FILE");
                    }
                    else
                        opened.TrySetResult(command == "scan" ? Path.GetFullPath(rest) : null);
                    return;
                case "nfc":
                    if (!global::Android.Nfc.NfcAdapter.DispatchTag(new global::Android.Nfc.Tag(rest.Length == 0 ? new byte[0] : Ndef(rest))))
                        Print("(no activity reads NFC tags)");
                    return;
                case "tap":
                case "type":
                case "pick":
                    if (dialogOpen)
                    {
                        Print("? answer the open alert first (ok / yes / no / choose K)");
                        return;
                    }
                    var lines = new List<Line>();
                    if (top != null)
                        Describe(top, lines);
                    if (!int.TryParse(args[0], out int n) || n < 1 || n > lines.Count)
                    {
                        Print("? no element " + args[0]);
                        return;
                    }
                    var target = lines[n - 1];
                    if (command == "tap")
                        Tap(target);
                    else if (command == "type" && target.View is InputView input)
                        Type(input, args.Length > 1 ? args[1] : "");
                    else if (command == "pick" && target.View is Picker picker && args.Length > 1 && int.TryParse(args[1], out int i) && i >= 0 && i < picker.Items.Count)
                        picker.SelectedIndex = i;
                    else
                        Print(command == "type" ? "? type N TEXT (entry, editor, search bar)" : "? pick N I (picker, I from 0)");
                    return;
                default:
                    Print("? unknown command: " + command + " (show, tap N, type N TEXT, pick N I, back, ok, yes, no, choose K, nfc [TEXT], scan FILE, cancel, wait S, quit)");
                    return;
            }
        }

        static void Type(InputView input, string text)
        {
            // The whole text replaces the old one at once, and Completed or the search is sent
            // right after; on a phone TextChanged follows each keystroke and Completed comes only
            // from the keyboard's Enter key.
            input.Text = text;
            if (input is Entry entry)
                ((IEntryController)entry).SendCompleted();
            else if (input is SearchBar search)
                ((ISearchBarController)search).OnSearchButtonPressed();
        }

        static void Tap(Line line)
        {
            if (line.Cell != null)
            {
                // A button in the row takes the touch, as on the phone; else the row is tapped.
                var parts = new List<Line>();
                if (line.Cell is ViewCell cell)
                    Walk(cell.View, parts);
                var inner = parts.FirstOrDefault(p => p.View is Button) ?? parts.FirstOrDefault(p => p.View != null && Taps(p.View).Count > 0);
                if (inner != null)
                    Tap(inner);
                else if (line.Group >= 0)
                    line.List.NotifyRowTapped(line.Group, line.Index, line.Cell);
                else
                    line.List.NotifyRowTapped(line.Index, line.Cell);
                return;
            }
            var e = line.View;
            if (e is VisualElement v && !v.IsEnabled)
            {
                Print("? disabled");
                return;
            }
            // A multiple tap here is a run of tap commands on the same element, however far apart
            // in time; on a phone the taps must follow within a short interval. Any command other
            // than tap or wait in between resets the count, since Execute clears lastTapped.
            taps = e == lastTapped ? taps + 1 : 1;
            lastTapped = e;
            // Only Clicked is sent, whereas a touch on the phone also raises the button's Pressed
            // and Released events.
            if (e is IButtonController button)
                button.SendClicked();
            else if (e is Switch s)
                s.IsToggled = !s.IsToggled;
            else if (e is InputView || e is Picker)
                Print(e is Picker ? "? pick N I" : "? type N TEXT");
            foreach (var r in Taps(e))
                if (r.NumberOfTapsRequired <= 1 || taps % r.NumberOfTapsRequired == 0)
                    r.SendTapped((View)e);
        }

        // An NDEF message of one well-known text record "T" (UTF-8, language "en"); long form over 255 bytes.
        static byte[] Ndef(string text)
        {
            var payload = new byte[] { 2, (byte)'e', (byte)'n' }.Concat(Encoding.UTF8.GetBytes(text)).ToArray();
            var header = payload.Length > 255
                ? new byte[] { 0xC1, 1, (byte)(payload.Length >> 24), (byte)(payload.Length >> 16), (byte)(payload.Length >> 8), (byte)payload.Length }
                : new byte[] { 0xD1, 1, (byte)payload.Length };
            return header.Concat(new[] { (byte)'T' }).Concat(payload).ToArray();
        }
    }
}
