// The screen of the stand-in Android, on the console. It launches an activity on the main thread,
// prints the app's current page as numbered lines (title, labels, entries, buttons, switches, list
// rows, images by name, charts by their points, maps by their markers), and runs typed commands on it:
//   tap N | type N TEXT | back | answer TEXT | wait [TEXT] | help | quit   (end of input = quit)
// Alerts and action sheets arrive through Xamarin.Forms' own messages (Page.DisplayAlert,
// DisplayActionSheet) and are answered here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Application = Xamarin.Forms.Application;
using Platform = Xamarin.Forms.Platform.Android.Platform;
using WebViewRenderer = Xamarin.Forms.Platform.Android.WebViewRenderer;
using Environment = System.Environment;

namespace AndroidHost
{
    public sealed class ConsoleScreen
    {
        /// <summary>
        /// Quiet period that Settle and Watch hand to looper.WaitForQuiet; MaxSettle caps how long
        /// one settle may wait.
        /// </summary>
        private static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(300);
        private static readonly TimeSpan MaxSettle = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Upper bound of the polling loops of answer and wait, measured with
        /// Environment.TickCount64.
        /// </summary>
        private static readonly TimeSpan MaxWait = TimeSpan.FromSeconds(60);

        private readonly TextReader input;
        private readonly TextWriter output;
        private readonly Looper looper = Looper.MainLooper;
        private readonly object printLock = new object();
        /// <summary>
        /// Open alerts and action sheets in the order their messages arrived; the first is the one
        /// shown and answered. MessagingCenter callbacks add to it while the command thread reads
        /// and removes, so every access locks the list.
        /// </summary>
        private readonly List<object> dialogs = new List<object>();
        private readonly ConditionalWeakTable<Android.Webkit.WebView, Tuple<IReadOnlyList<string>, string>> openPopups = new ConditionalWeakTable<Android.Webkit.WebView, Tuple<IReadOnlyList<string>, string>>();
        /// <summary>
        /// Views built from an ItemsView's ItemTemplate, by item, so each render walks the same
        /// view objects, with their recognizers and state, instead of new ones; items are compared
        /// with Equals.
        /// </summary>
        private readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        /// <summary>
        /// Lines of the screen printed last; tap N and type N index it at N - 1, so it is only
        /// swapped together with shownText under printLock.
        /// </summary>
        private List<Line> shown = new List<Line>();
        private string shownText;
        private Activity activity;
        /// <summary>
        /// True while a command runs (and during launch), so Watch does not print between a command
        /// and its own screen; volatile because the watch thread reads it.
        /// </summary>
        private volatile bool busy;
        /// <summary>
        /// 0 until the activity finishes, then 1; written by the Finished handler and read with
        /// Volatile on the command and watch threads.
        /// </summary>
        private int closed;
        /// <summary>
        /// Set to 1 by the first AnnounceClosed, so the closing message prints once whichever
        /// thread gets there first.
        /// </summary>
        private int announced;

        /// <summary>
        /// One numbered screen line: Depth indents it two spaces a level, Kind is the padded label,
        /// and Tap or Type is null when the line takes no tap or no text.
        /// </summary>
        private sealed class Line
        {
            public int Depth;
            public string Kind;
            public string Text;
            public Action Tap;
            public Action<string> Type;
        }

        public ConsoleScreen(TextReader input, TextWriter output)
        {
            this.input = input;
            this.output = output;
        }

        /// <summary>
        /// Raised when the app closes on its own while the screen waits for a command (the program
        /// ends then, as the input may be a keyboard that is not read any further).
        /// </summary>
        public event EventHandler Closed;

        /// <summary>Launches the activity and runs commands until quit or the end of input.</summary>
        public int Run(Func<Activity> createActivity, Intent intent)
        {
            // Subscribed before the activity is made, so alerts and action sheets raised during
            // OnCreate are already collected.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => Open(args));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) => Open(args));
            NotificationManager.Posted += (sender, notification) => Event("notification: " + notification);
            Context.ActivityStarted += (sender, started) => Event("opens: " + started);

            busy = true;
            looper.Send(() =>
            {
                activity = createActivity();
                activity.Intent = intent;
                // Attached before the lifecycle runs, so an activity that finishes inside OnCreate
                // still sets closed.
                activity.Finished += (sender, e) => Volatile.Write(ref closed, 1);
                // Same order as Android: create with no saved state (a fresh start), then start,
                // then resume.
                Instrumentation.CallActivityOnCreate(activity, null);
                Instrumentation.CallActivityOnStart(activity);
                Instrumentation.CallActivityOnResume(activity);
            });
            // The first screen is printed whole after the launch settles and before Watch starts,
            // so Watch's comparisons begin from a published screen.
            Settle();
            Show(true);
            busy = false;
            new Thread(Watch) { IsBackground = true, Name = "screen" }.Start();

            string command;
            // Stops on quit, at the end of input (ReadLine gives null) or once the app has closed;
            // a close while ReadLine blocks is reported by Watch raising Closed.
            while (Volatile.Read(ref closed) == 0 && (command = input.ReadLine()) != null)
            {
                command = command.Trim();
                // Blank lines and lines starting with # are skipped, so a command file can carry
                // remarks.
                if (command.Length == 0 || command.StartsWith("#"))
                    continue;
                if (command == "quit")
                    break;
                busy = true;
                try
                {
                    Print("> " + command);
                    // Only commands that acted are followed by a settle and a screen; Show(false)
                    // prints (no change) when the text equals the last one.
                    if (Execute(command) && Volatile.Read(ref closed) == 0)
                    {
                        Settle();
                        Show(false);
                    }
                }
                finally
                {
                    // Released even when a command throws.
                    busy = false;
                }
            }
            // A close seen by the loop is announced here unless Watch has already done so.
            if (Volatile.Read(ref closed) == 1)
                AnnounceClosed();
            return 0;
        }

        // ------------------------------------------------------------------ commands

        /// <summary>Runs one command; true when the screen is to be shown again afterwards.</summary>
        private bool Execute(string command)
        {
            // Splits off the command word: 'type 4 hello world' gives type and '4 hello world',
            // which the next split turns into 4 and 'hello world', so typed text may hold spaces.
            string[] parts = command.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string rest = parts.Length > 1 ? parts[1] : "";
            switch (parts[0])
            {
                case "tap":
                case "type":
                    string[] args = rest.Split(' ', 2);
                    // N counts from 1 over the lines last printed: on a 12-line screen, tap 0, tap
                    // 13 and tap x all print no line.
                    if (!int.TryParse(args[0], out int n) || n < 1 || n > shown.Count)
                    {
                        Print("no line " + args[0]);
                        return false;
                    }
                    // A pending dialog blocks the page, as a modal alert does, until it is
                    // answered or dismissed with back.
                    if (CurrentDialog() != null)
                    {
                        Print("an alert is open: answer it first (answer TEXT, or back)");
                        return false;
                    }
                    Line line = shown[n - 1];
                    if (parts[0] == "tap")
                    {
                        if (line.Tap == null)
                        {
                            Print("nothing to tap on line " + n);
                            return false;
                        }
                        looper.Send(line.Tap);
                    }
                    else
                    {
                        if (line.Type == null)
                        {
                            Print("nothing to type into on line " + n);
                            return false;
                        }
                        // type N with no text puts an empty string into the field.
                        string text = args.Length > 1 ? args[1] : "";
                        looper.Send(() => line.Type(text));
                    }
                    return true;
                case "back":
                    // back dismisses the open dialog as a cancel (choice null) instead of reaching
                    // the activity's back handling.
                    object open = CurrentDialog();
                    if (open != null)
                        Close(open, null);
                    else
                        looper.Send(() => activity.OnBackPressed());
                    return true;
                case "answer":
                    return Answer(rest);
                case "wait":
                    // false because WaitFor prints the screen itself, or its timeout message.
                    WaitFor(rest);
                    return false;
                default:
                    Print("commands: tap N | type N TEXT | back | answer TEXT | wait [TEXT] | quit");
                    return false;
            }
        }

        private bool Answer(string text)
        {
            long deadline = Environment.TickCount64 + (long)MaxWait.TotalMilliseconds;
            object dialog;
            // Polls every 100 ms up to MaxWait and ends early when the app closes.
            while ((dialog = CurrentDialog()) == null && Environment.TickCount64 < deadline && Volatile.Read(ref closed) == 0)
            {
                // Showing the page lets out an alert it raised before it was on the display.
                looper.Observe(Render);
                Thread.Sleep(100);
            }
            if (dialog == null)
            {
                Print("no alert is open");
                return false;
            }
            List<string> choices = Choices(dialog);
            // Trimmed and compared ignoring case, so 'answer ok' matches a button titled OK; the
            // dialog then receives the choice as it spells it.
            string choice = choices.FirstOrDefault(c => string.Equals(c, text.Trim(), StringComparison.OrdinalIgnoreCase));
            if (choice == null)
            {
                Print("answer one of: " + string.Join(" / ", choices));
                return false;
            }
            Close(dialog, choice ?? text);
            return true;
        }

        /// <summary>Waits until the screen shows the text (or, with none, until it changes).</summary>
        private void WaitFor(string text)
        {
            long deadline = Environment.TickCount64 + (long)MaxWait.TotalMilliseconds;
            while (Environment.TickCount64 < deadline && Volatile.Read(ref closed) == 0)
            {
                // Each round settles, renders and tests: text is sought in the whole screen,
                // dialog lines included, ignoring case, while an empty text waits for any
                // difference from the screen printed last.
                Settle();
                var (screen, lines) = looper.Observe(Render);
                bool seen = text.Length > 0 ? screen.Contains(text, StringComparison.OrdinalIgnoreCase) : screen != shownText;
                if (seen)
                {
                    // Published with always true, so the matching screen prints even when Watch
                    // printed the same text a moment before.
                    Publish(screen, lines, true);
                    return;
                }
                Thread.Sleep(100);
            }
            Print(text.Length > 0 ? "wait: not seen: " + text : "wait: no change");
            // On timeout the current screen is printed anyway.
            Show(true);
        }

        // ------------------------------------------------------------------ dialogs

        private void Open(object dialog)
        {
            lock (dialogs)
                dialogs.Add(dialog);
        }

        private object CurrentDialog()
        {
            // The oldest open dialog, or null when none is open.
            lock (dialogs)
                return dialogs.FirstOrDefault();
        }

        private static List<string> Choices(object dialog)
        {
            // An alert offers Accept then Cancel; an action sheet its buttons, then Destruction,
            // then Cancel. Null or empty entries are dropped, so an alert with only a cancel
            // button offers that one choice.
            var choices = new List<string>();
            switch (dialog)
            {
                case AlertArguments a:
                    choices.Add(a.Accept);
                    choices.Add(a.Cancel);
                    break;
                case ActionSheetArguments s:
                    choices.AddRange(s.Buttons ?? Enumerable.Empty<string>());
                    choices.Add(s.Destruction);
                    choices.Add(s.Cancel);
                    break;
            }
            return choices.Where(c => !string.IsNullOrEmpty(c)).ToList();
        }

        /// <summary>Closes a dialog with the chosen answer; null is the back button (cancel).</summary>
        private void Close(object dialog, string choice)
        {
            // Taken off the list before its result is set, so renders during the result's
            // continuations no longer show it, and a dialog they raise becomes the current one.
            lock (dialogs)
                dialogs.Remove(dialog);
            looper.Send(() =>
            {
                switch (dialog)
                {
                    case AlertArguments a:
                        // An alert gives true only for its Accept text, ignoring case; back and
                        // Cancel give false. An action sheet gets the chosen text, and back gives
                        // its Cancel text.
                        a.SetResult(choice != null && string.Equals(choice, a.Accept, StringComparison.OrdinalIgnoreCase));
                        break;
                    case ActionSheetArguments s:
                        s.SetResult(choice ?? s.Cancel);
                        break;
                }
            });
        }

        // ------------------------------------------------------------------ printing

        private void Print(string text)
        {
            // Keeps whole lines and screens from interleaving between the command thread, Watch
            // and the notification and activity events.
            lock (printLock)
                output.WriteLine(text);
        }

        private void Event(string text) => Print("* " + text);

        /// <summary>Says once that the app has closed; true for the caller that said it.</summary>
        private bool AnnounceClosed()
        {
            // Exchange returns the previous value, so only the first caller sees 0 and prints.
            if (Interlocked.Exchange(ref announced, 1) == 1)
                return false;
            Print("(the app has closed)");
            return true;
        }

        private void Settle()
        {
            looper.WaitForQuiet(Quiet, MaxSettle);
            // A page put on the display now (appearing) may post work of its own (e.g. the timer's
            // text in the navigation bar); it runs before the screen is shown, so lines keep their numbers.
            looper.Observe(Render);
            looper.WaitForQuiet(TimeSpan.Zero, MaxSettle);
        }

        private void Show(bool always)
        {
            // With always false (after commands) an unchanged screen prints (no change) and leaves
            // shown as it was, so the numbers the user sees stay valid.
            var (screen, lines) = looper.Observe(Render);
            if (!always && screen == shownText)
            {
                Print("(no change)");
                return;
            }
            Publish(screen, lines, true);
        }

        private void Publish(string screen, List<Line> lines, bool always)
        {
            lock (printLock)
            {
                // Test and update share printLock with the command thread, so Watch (always false)
                // cannot reprint a screen a command has just printed, and shown matches the last
                // text written.
                if (!always && screen == shownText)
                    return;
                shownText = screen;
                shown = lines;
                output.Write(screen);
            }
        }

        /// <summary>Shows what changes on its own (timers, answers from the server) between commands.</summary>
        private void Watch()
        {
            while (true)
            {
                // Checks every 250 ms. After a close it waits until no command runs, then raises
                // Closed only if this thread printed the closing message, so Closed is raised at
                // most once.
                Thread.Sleep(250);
                if (Volatile.Read(ref closed) == 1)
                {
                    if (busy)
                        continue;
                    if (AnnounceClosed())
                        Closed?.Invoke(this, EventArgs.Empty);
                    return;
                }
                // Skips the round while a command runs or while WaitForQuiet, asked not to wait,
                // reports the looper busy.
                if (busy || !looper.WaitForQuiet(Quiet, TimeSpan.Zero))
                    continue;
                var (screen, lines) = looper.Observe(Render);
                // busy is checked again because a command may have started during the render;
                // Publish with always false prints only a changed screen.
                if (!busy)
                    Publish(screen, lines, false);
            }
        }

        // ------------------------------------------------------------------ rendering

        private (string, List<Line>) Render()
        {
            var lines = new List<Line>();
            var text = new StringBuilder();
            Page main = Application.Current?.MainPage;
            // With no MainPage only the header is produced, and no line can be tapped.
            if (main == null)
            {
                text.AppendLine("=== (no page) ===");
                return (text.ToString(), lines);
            }
            // A modal page covers the main page; Display readies the top one and Visible descends
            // to the page on view inside navigation pages.
            Page top = main.Navigation.ModalStack.LastOrDefault() ?? main;
            Display(top);
            Page page = Visible(top);
            // (back) shows when a modal page is open or the visible page's navigation stack holds
            // more than one page.
            bool canGoBack = main.Navigation.ModalStack.Count > 0 || page.Navigation.NavigationStack.Count > 1;
            string title = string.IsNullOrEmpty(page.Title) ? "" : page.Title + "  ";
            // A page titled Home of type MainPage pushed on a navigation page prints === Home
            // [MainPage] (back) ===.
            text.AppendLine($"=== {title}[{page.GetType().Name}]{(canGoBack ? " (back)" : "")} ===");

            if (page.IsBusy)
                Add(lines, 0, "busy", "...");
            Walk(page, 0, lines);

            for (int i = 0; i < lines.Count; i++)
                text.AppendLine($"{i + 1,3}  {new string(' ', lines[i].Depth * 2)}{lines[i].Kind,-8} {lines[i].Text}");

            object dialog = CurrentDialog();
            if (dialog != null)
            {
                // The open dialog is drawn below the numbered lines without numbers, as it is
                // answered, not tapped.
                text.AppendLine(dialog switch
                {
                    AlertArguments a => $"+-- alert: {a.Title}\n|   {Flat(a.Message)}",
                    ActionSheetArguments s => $"+-- choose: {s.Title}",
                    _ => "",
                });
                text.AppendLine("|   answer: " + string.Join(" / ", Choices(dialog)));
            }
            return (text.ToString(), lines);
        }

        /// <summary>
        /// Puts a page on the display, as the platform does when it makes the page's native views: its
        /// elements count as shown (IsPlatformEnabled, which lets alerts out and layout in), those
        /// with a registered renderer get it, and the page is laid out at the size of the display.
        /// </summary>
        private void Display(Page top)
        {
            MarkShown(top);
            Size screen = Device.Info.ScaledScreenSize;
            // Laid out only when its size differs from the screen's, so repeated renders do not
            // lay it out again.
            if (top.Bounds.Size != screen)
                top.Layout(new Rectangle(Point.Zero, screen));
            // The platform tells a page when it comes on view and when it leaves it (OnAppearing,
            // OnDisappearing), as Android's page renderers do; pages load their resources then.
            Page visible = Visible(top);
            // appeared is static, so all screens share it. The first page gets only Appearing; on
            // each change the page that was on view gets Disappearing before the new one gets
            // Appearing.
            if (visible != appeared)
            {
                appeared?.SendDisappearing();
                appeared = visible;
                visible.SendAppearing();
            }
        }

        private static Page appeared;

        /// <summary>
        /// Recurses over logical children. A renderer is made only for an element without one whose
        /// type has a registered handler, with the activity as context, and kept on the element, so
        /// each element gets it once.
        /// </summary>
        private void MarkShown(Element element)
        {
            if (element is VisualElement visual && !visual.IsPlatformEnabled)
                visual.IsPlatformEnabled = true;
            // An element whose renderer the app registered (a map's: 008) gets it, as Android's
            // platform makes the element's native view with it.
            if (element is VisualElement rendered && Platform.GetRenderer(rendered) == null && Registrar.Registered.GetHandlerTypeForObject(rendered) != null)
                Platform.SetRenderer(rendered, Platform.CreateRendererWithContext(rendered, activity));
            // A copy is enumerated, so changes to LogicalChildren made while marking do not
            // disturb the loop.
            foreach (Element child in ((IElementController)element).LogicalChildren.ToList())
                MarkShown(child);
        }

        /// <summary>The page on view inside navigation pages.</summary>
        private static Page Visible(Page page)
        {
            // Descends through nested navigation pages to the innermost current page; any other
            // page, or a navigation page with no current page, is returned as it is.
            while (true)
            {
                switch (page)
                {
                    case NavigationPage nav when nav.CurrentPage != null:
                        page = nav.CurrentPage;
                        continue;
                }
                return page;
            }
        }

        private static void Add(List<Line> lines, int depth, string kind, string text, Action tap = null, Action<string> type = null)
        {
            lines.Add(new Line { Depth = depth, Kind = kind, Text = text, Tap = tap, Type = type });
        }

        private void Walk(Element element, int depth, List<Line> lines)
        {
            // An invisible element is skipped with its whole subtree.
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            View view = element as View;
            // Null for a view without TapGestureRecognizers or a disabled view.
            Action tap = view != null ? TapOf(view) : null;
            switch (element)
            {
                case Label label:
                    // A formatted label shows its spans' texts joined; a label with no text is
                    // listed only when tappable.
                    string text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    if (!string.IsNullOrEmpty(text) || tap != null)
                        Add(lines, depth, "label", Flat(text), tap);
                    return;
                case Entry entry:
                    // A password shows one star per character ('abc' as "***"); only an enabled,
                    // writable field takes type.
                    Add(lines, depth, "entry", Quoted(entry.Text, entry.IsPassword) + Hint(entry.Placeholder) + Disabled(entry), tap,
                        entry.IsEnabled && !entry.IsReadOnly ? t => TypeInto(entry, t) : (Action<string>)null);
                    return;
                case Editor editor:
                    Add(lines, depth, "editor", Quoted(editor.Text, false) + Hint(editor.Placeholder) + Disabled(editor), tap,
                        editor.IsEnabled && !editor.IsReadOnly ? t => TypeInto(editor, t) : (Action<string>)null);
                    return;
                case SearchBar search:
                    // Typing into a search bar also presses its search button, as the keyboard's
                    // search key would.
                    Add(lines, depth, "search", Quoted(search.Text, false) + Hint(search.Placeholder), tap, t =>
                    {
                        TypeInto(search, t);
                        search.OnSearchButtonPressed();
                    });
                    return;
                case Button button:
                    // A button without text is named by its image source; a disabled one is listed
                    // with no tap.
                    Add(lines, depth, "button", $"[{(string.IsNullOrEmpty(button.Text) ? Name(button.ImageSource) : Flat(button.Text))}]" + Disabled(button),
                        button.IsEnabled ? button.SendClicked : (Action)null);
                    return;
                case Switch toggle:
                    Add(lines, depth, "switch", toggle.IsToggled ? "on" : "off", Enabled(toggle, () => toggle.IsToggled = !toggle.IsToggled));
                    return;
                case CheckBox check:
                    Add(lines, depth, "checkbox", check.IsChecked ? "[x]" : "[ ]", Enabled(check, () => check.IsChecked = !check.IsChecked));
                    return;
                case Picker picker:
                    // Tapping a picker lists its options as an event line; type N with an option's
                    // text selects it. An index outside the items shows (none).
                    Add(lines, depth, "picker", $"{picker.Title}: {(picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "(none)")}",
                        () => Event("options: " + string.Join(" / ", picker.Items)),
                        t => Choose(picker, t));
                    return;
                case DatePicker date:
                    // Typed dates are parsed with the invariant culture and their time part
                    // dropped; text that does not parse makes DateTime.Parse throw
                    // FormatException.
                    Add(lines, depth, "date", date.Date.ToString("yyyy-MM-dd"), tap, t => date.Date = DateTime.Parse(t, CultureInfo.InvariantCulture).Date);
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                        Add(lines, depth, "busy", "...");
                    return;
                case ProgressBar progress:
                    // Progress from 0 to 1 as a rounded percentage: 0.456 prints 46%.
                    Add(lines, depth, "progress", $"{progress.Progress * 100:0}%");
                    return;
                case WebView web:
                    // A URL source shows its address, any other (page); markers of a map page
                    // follow one level deeper, read from the renderer's native WebView.
                    Add(lines, depth, "web", web.Source is UrlWebViewSource url ? url.Url : "(page)", tap);
                    if (Platform.GetRenderer(web) is WebViewRenderer renderer && renderer.Control != null)
                        WalkMap(renderer.Control, depth + 1, lines);
                    return;
                case Syncfusion.SfChart.XForms.SfChart chart:
                    // One count per series: series of 12 and 3 items print '12 points | 3 points';
                    // a series without ItemsSource counts 0.
                    Add(lines, depth, "chart", string.Join(" | ", chart.Series.Select(series => (series.ItemsSource?.Cast<object>().Count() ?? 0) + " points")));
                    return;
                case ListView list:
                    WalkList(list, depth, lines);
                    return;
                case ItemsView items:
                    WalkItems(items, depth, lines);
                    return;
            }

            // Any other element with a Source property of type ImageSource counts as an image, and
            // its children are not walked.
            PropertyInfo source = element.GetType().GetProperty("Source", typeof(ImageSource));
            if (source != null)
            {
                // Without a picture the text is '(none)' plus the StyleId, as ?? binds looser than
                // +: StyleId 2 gives '(none) #2', while a picture named logo.png gives just
                // logo.png.
                string name = Name((ImageSource)source.GetValue(element));
                // An image without a picture is named by its StyleId (a page's bottom buttons: their index).
                if (name != null || tap != null)
                    Add(lines, depth, "image", name ?? "(none)" + (element.StyleId != null ? " #" + element.StyleId : ""), tap);
                return;
            }

            List<Element> children = Children(element);
            // A tappable container whose children offer no tap or typing becomes one tap line of
            // their texts joined by ' | '; otherwise a tap line named by its type comes first and
            // the children follow one level deeper.
            if (tap != null)
            {
                var inner = new List<Line>();
                foreach (Element child in children)
                    Walk(child, 0, inner);
                if (!inner.Any(l => l.Tap != null || l.Type != null))
                {
                    Add(lines, depth, "tap", string.Join(" | ", inner.Select(l => l.Text)), tap);
                    return;
                }
                Add(lines, depth, "tap", $"[{element.GetType().Name}]", tap);
                depth++;
            }
            foreach (Element child in children)
                Walk(child, depth, lines);
        }

        /// <summary>
        /// A Leaflet map in the web view its renderer shows (008's for a map), read from the page and
        /// the scripts run on it: each marker added to the marker layer since the layer was last
        /// cleared is a line, by its popup's title. A tap opens its popup (or closes it) as Leaflet
        /// does: the page's popupopen handler calls the CSharp method it names with the marker's
        /// customId (the pages' handlers do nothing for a marker without one), and each link of the
        /// popup is a line whose tap calls what its OnClick names.
        /// </summary>
        private void WalkMap(Android.Webkit.WebView web, int depth, List<Line> lines)
        {
            IReadOnlyList<string> scripts = web.Scripts;
            // Markers keyed by 'text index:match position', stable between renders while the page
            // and scripts are: a match at 120 in the third script (index 3, the page being 0) has
            // key 3:120.
            var markers = new List<(string Key, string Id, string Popup)>();
            string[] texts = new[] { web.Page ?? "" }.Concat(scripts).ToArray();
            for (int i = 0; i < texts.Length; i++)
            {
                foreach (Match call in MapCall.Matches(texts[i]))
                {
                    // clearLayers has no popup group and empties the list, so only markers added
                    // since the last clear are listed.
                    if (!call.Groups["popup"].Success)
                        markers.Clear();
                    else
                        markers.Add((i + ":" + call.Index, call.Groups["id"].Value, Unescaped(call.Groups["popup"].Value)));
                }
            }
            Match popupOpen = PopupOpen.Match(web.Page ?? "");
            openPopups.TryGetValue(web, out Tuple<IReadOnlyList<string>, string> open);
            foreach (var marker in markers)
            {
                // Open only when the recorded key is this marker and the recorded Scripts list is
                // the very same object, compared by reference.
                bool isOpen = open != null && open.Item1 == scripts && open.Item2 == marker.Key;
                // Named by the popup's first h3, else by all the popup's text.
                Match title = Regex.Match(marker.Popup, "<h3>(.*?)</h3>", RegexOptions.Singleline);
                Add(lines, depth, "marker", Text(title.Success ? title.Groups[1].Value : marker.Popup) + (isOpen ? " (open)" : ""), () =>
                {
                    // A tap on the open marker stores null, closing it; a tap on another replaces
                    // the record, so at most one popup per web view is open. The bridge is called
                    // only on opening a marker with a customId on a page with a popupopen handler.
                    openPopups.AddOrUpdate(web, isOpen ? null : Tuple.Create(scripts, marker.Key));
                    if (!isOpen && marker.Id.Length > 0 && popupOpen.Success)
                        Bridge(web, popupOpen.Groups[1].Value, popupOpen.Groups[2].Value, marker.Id);
                });
                if (isOpen)
                {
                    // Each link of the open popup is a line one level deeper whose tap calls the
                    // object and method named in its OnClick with its number.
                    foreach (Match link in PopupLink.Matches(marker.Popup))
                        Add(lines, depth + 1, "link", Text(link.Groups[4].Value),
                            () => Bridge(web, link.Groups[1].Value, link.Groups[2].Value, link.Groups[3].Value));
                }
            }
        }

        /// <summary>The calls of the map pages on Leaflet's marker layer: markers.clearLayers() and
        /// markers.addLayer(new L.marker(L.latLng(..)[, { customId: N }]).bindPopup('popup' ..).</summary>
        private static readonly Regex MapCall = new Regex(
            @"markers\.clearLayers\(\)|markers\.addLayer\(new L\.marker\(L\.latLng\([^)]*\)(?:, \{ customId: (?<id>\d+) \})?\)\.bindPopup\('(?<popup>(?:[^'\\]|\\.)*)'",
            RegexOptions.Singleline);
        /// <summary>The page's handler of opened popups and the bridge method it calls: map.on('popupopen', .. CSharp.MarkerClick(id) ..).</summary>
        private static readonly Regex PopupOpen = new Regex(@"map\.on\('popupopen',.*?(CSharp)\.(\w+)\(", RegexOptions.Singleline);
        /// <summary>A popup's link and the bridge call of its OnClick: &lt;a .. OnClick='CSharp.OpenLocation(5)'&gt;..&lt;/a&gt;.</summary>
        private static readonly Regex PopupLink = new Regex(@"<a [^>]*OnClick='(\w+)\.(\w+)\((\d+)\)'[^>]*>(.*?)</a>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

        /// <summary>The text of a script's string literal.</summary>
        private static string Unescaped(string literal) => Regex.Replace(literal, @"\\(u[0-9a-fA-F]{4}|.)", m => m.Groups[1].Value.Length == 5
            ? ((char)int.Parse(m.Groups[1].Value.Substring(1), NumberStyles.HexNumber)).ToString() : m.Groups[1].Value, RegexOptions.Singleline);

        /// <summary>The texts of a piece of HTML, joined.</summary>
        private static string Text(string html) => string.Join(" | ", Regex.Split(html, "<[^>]*>")
            .Select(t => WebUtility.HtmlDecode(t).Trim()).Where(t => t.Length > 0));

        /// <summary>
        /// A page script's call of an object the app gave the web view (AddJavascriptInterface): the
        /// method exported under the name, run on a bridge thread as Android does.
        /// </summary>
        private static void Bridge(Android.Webkit.WebView web, string name, string method, string argument)
        {
            // A name the app did not register, or no matching exported method, does nothing.
            if (!web.JavascriptInterfaces.TryGetValue(name, out Java.Lang.Object target))
                return;
            // A method matches when it has JavascriptInterface and its Export name, or without
            // Export its own name, equals the one called.
            MethodInfo exported = target.GetType().GetMethods().FirstOrDefault(m => m.IsDefined(typeof(Android.Webkit.JavascriptInterfaceAttribute))
                && (m.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name ?? m.Name) == method);
            if (exported == null)
                return;
            // The digits captured by the regexes go in as one long argument; the call runs on its
            // own thread and the tap waits for it to end.
            var bridge = new Thread(() => exported.Invoke(target, new object[] { long.Parse(argument, CultureInfo.InvariantCulture) })) { Name = "JavaBridge" };
            bridge.Start();
            bridge.Join();
        }

        private static List<Element> Children(Element element)
        {
            IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
            // Grid children are ordered by row, then column (OrderBy keeps their order within a
            // cell), so lines read across, then down.
            if (element is Grid)
                children = children.OrderBy(c => Grid.GetRow(c)).ThenBy(c => Grid.GetColumn(c));
            return children.ToList();
        }

        private void WalkList(ListView list, int depth, List<Line> lines)
        {
            WalkHeader(list.Header, list.HeaderTemplate, depth, lines);
            // Rows come from the ListView's templated cells; a grouped list gives a group line per
            // header before that group's rows.
            ITemplatedItemsList<Cell> items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsGroupingEnabled)
            {
                for (int g = 0; g < items.Count; g++)
                {
                    ITemplatedItemsList<Cell> group = items.GetGroup(g);
                    if (group.HeaderContent != null)
                        Add(lines, depth, "group", CellText(group.HeaderContent, null, 0));
                    for (int i = 0; i < group.Count; i++)
                    {
                        // Copies of the loop counters are captured, because a for loop's variable
                        // is shared by all iterations: without them every row would report the
                        // final indices.
                        int gi = g, ii = i;
                        Cell cell = group[i];
                        Row(lines, depth, cell, () => list.NotifyRowTapped(gi, ii, cell));
                    }
                }
            }
            else
            {
                for (int i = 0; i < items.Count; i++)
                {
                    int ii = i;
                    Cell cell = items[i];
                    Row(lines, depth, cell, () => list.NotifyRowTapped(ii, cell));
                }
            }
            WalkHeader(list.Footer, list.FooterTemplate, depth, lines);
        }

        private void WalkHeader(object header, DataTemplate template, int depth, List<Line> lines)
        {
            // A view header is walked as it is; a data object is bound to a view freshly made from
            // its template on each render, or else printed by ToString.
            if (header is View view)
                Walk(view, depth, lines);
            else if (header != null && template?.CreateContent() is View made)
            {
                made.BindingContext = header;
                Walk(made, depth, lines);
            }
            else if (header != null)
                Add(lines, depth, "label", Flat(header.ToString()));
        }

        private void Row(List<Line> lines, int depth, Cell cell, Action tap)
        {
            var inner = new List<Line>();
            string text = CellText(cell, inner, depth + 1);
            // A disabled cell gives a row without a tap; the controls inside it are still listed
            // under it, one level deeper.
            Add(lines, depth, "row", text, cell.IsEnabled ? tap : null);
            lines.AddRange(inner);
        }

        /// <summary>A cell's text; its tappable or typeable parts go to <paramref name="inner"/>.</summary>
        private string CellText(Cell cell, List<Line> inner, int depth)
        {
            // TextCell prints 'Text | Detail' (Detail left out when empty), a ViewCell its view's
            // summary, any other cell its BindingContext. Group headers pass inner as null, so
            // their controls are not listed.
            switch (cell)
            {
                case TextCell textCell:
                    return Flat(textCell.Text) + (string.IsNullOrEmpty(textCell.Detail) ? "" : " | " + Flat(textCell.Detail));
                case ViewCell viewCell when viewCell.View != null:
                    return Summary(viewCell.View, inner, depth);
                default:
                    return cell.BindingContext?.ToString() ?? "";
            }
        }

        /// <summary>The texts of a view's parts joined; its tappable or typeable parts go to inner.</summary>
        private string Summary(View view, List<Line> inner, int depth)
        {
            var parts = new List<Line>();
            // Walked into a list of its own: all texts make the summary, and only tappable or
            // typeable lines move to inner at the given depth. Label Milk and a + button give
            // 'Milk | [+]' plus a button line under the row.
            Walk(view, 0, parts);
            if (inner != null)
            {
                foreach (Line part in parts.Where(p => p.Tap != null || p.Type != null))
                {
                    part.Depth = depth;
                    inner.Add(part);
                }
            }
            return string.Join(" | ", parts.Select(p => p.Text).Where(t => !string.IsNullOrEmpty(t)));
        }

        private void WalkItems(ItemsView items, int depth, List<Line> lines)
        {
            if (items is StructuredItemsView structured)
                WalkHeader(structured.Header, structured.HeaderTemplate, depth, lines);
            // ItemsSource is read anew on each render; null counts as empty, and an empty source
            // shows the EmptyView through WalkHeader.
            var source = items.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (source.Count == 0 && items.EmptyView != null)
                WalkHeader(items.EmptyView, items.EmptyViewTemplate, depth, lines);
            Dictionary<object, View> cache = itemViews.GetOrCreateValue(items);
            foreach (object item in source)
            {
                View view = null;
                // A null item has no view and prints an empty text; an item seen before reuses its
                // cached view.
                if (item != null && !cache.TryGetValue(item, out view))
                {
                    DataTemplate template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
                    object content = template?.CreateContent();
                    // Content may be a View or a ViewCell, whose View is used; any other content
                    // caches null and the item prints its ToString.
                    view = content as View ?? (content as ViewCell)?.View;
                    if (view != null)
                        view.BindingContext = item;
                    cache[item] = view;
                }
                var inner = new List<Line>();
                string text = view != null ? Summary(view, inner, depth + 1) : Flat(item?.ToString());
                Action tap = null;
                // With selection on, a tap selects or toggles the item; in a CarouselView it moves
                // to the item; other items views give no tap.
                if (items is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None)
                    tap = () => Select(selectable, item);
                else if (items is CarouselView swiped)
                {
                    // A swipe moves the position and then the current item, as Android's renderer does.
                    int position = source.IndexOf(item);
                    // Position is the item's first index in the source as of this render.
                    tap = () => { swiped.Position = position; swiped.CurrentItem = item; };
                }
                // (selected) marks the SelectedItem or a member of SelectedItems, (current) the
                // carousel's CurrentItem.
                bool selected = items is SelectableItemsView s && (Equals(s.SelectedItem, item) || (s.SelectedItems?.Contains(item) ?? false));
                bool current = items is CarouselView carousel && Equals(carousel.CurrentItem, item);
                Add(lines, depth, "row", text + (selected ? " (selected)" : "") + (current ? " (current)" : ""), tap);
                lines.AddRange(inner);
            }
            if (items is StructuredItemsView footed)
                WalkHeader(footed.Footer, footed.FooterTemplate, depth, lines);
        }

        private static void Select(SelectableItemsView view, object item)
        {
            // Single selection replaces the selected item; multiple selection toggles membership
            // in SelectedItems.
            if (view.SelectionMode == SelectionMode.Single)
                view.SelectedItem = item;
            else if (view.SelectedItems.Contains(item))
                view.SelectedItems.Remove(item);
            else
                view.SelectedItems.Add(item);
        }

        // ------------------------------------------------------------------ input on views

        private static Action TapOf(View view)
        {
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps.Count == 0)
                return null;
            // Single-tap recognizers are preferred; only when every recognizer needs more taps are
            // those fired, each once.
            var single = taps.Where(t => t.NumberOfTapsRequired <= 1).ToList();
            return Enabled(view, () => (single.Count > 0 ? single : taps).ForEach(t => t.SendTapped(view)));
        }

        private static Action Enabled(VisualElement element, Action action) => element.IsEnabled ? action : null;

        /// <summary>Focuses the field, puts the text in and leaves it, as typing on the phone does.</summary>
        private static void TypeInto(InputView field, string text)
        {
            var controller = (IVisualElementController)field;
            // IsFocused is read-only, so it is set through its property key as a renderer does:
            // handlers see the field focused while its text changes, then unfocused.
            controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            field.Text = text;
            controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        }

        private void Choose(Picker picker, string text)
        {
            // The first option equal to the trimmed text, ignoring case, is selected; no match
            // lists the options as an event and keeps the selection.
            int index = picker.Items.ToList().FindIndex(i => string.Equals(i, text.Trim(), StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                Event("not an option: " + text + " (options: " + string.Join(" / ", picker.Items) + ")");
            else
                picker.SelectedIndex = index;
        }

        // ------------------------------------------------------------------ text

        private static string Name(ImageSource source) => source switch
        {
            FileImageSource file => file.File,
            UriImageSource uri => uri.Uri?.ToString(),
            FontImageSource font => font.Glyph,
            StreamImageSource _ => "(picture)",
            _ => null,
        };

        /// <summary>
        /// Newlines become a literal \n so each value stays on one screen line; \r\n is replaced
        /// first so it gives one \n, not two.
        /// </summary>
        private static string Flat(string text) => text?.Replace("\r\n", "\\n").Replace("\n", "\\n") ?? "";
        /// <summary>
        /// Null text shows as "", and hidden text as stars of its length.
        /// </summary>
        private static string Quoted(string text, bool hidden) => "\"" + (hidden ? new string('*', text?.Length ?? 0) : Flat(text)) + "\"";
        private static string Hint(string placeholder) => string.IsNullOrEmpty(placeholder) ? "" : $" ({Flat(placeholder)})";
        private static string Disabled(VisualElement element) => element.IsEnabled ? "" : " (disabled)";
    }
}
