// Stand-in for a phone. No Xamarin.Forms platform is served here, so this console program plays
// the phone: it starts TorneVex's App, lays the shown page (the top modal page, else MainPage) out
// on a 1024x768 screen and prints it, one numbered line per visible element, indented by depth:
// its type, its text or image and its screen bounds. Then it reads commands, one a line, and
// prints the screen after each:
//   tap N|TEXT         a Button is clicked, else the nearest element with a TapGestureRecognizer
//   drag N|TEXT X Y    pans the nearest element with a PanGestureRecognizer until its centre is at X,Y
//   wait MS            lets timers, animations and delays run for MS milliseconds
// Animations that a command starts run to their end before the screen is printed.
// N is the number of an element on the last screen, TEXT the first visible element with that text
// or image name. Alerts are printed as "alert: <title>: <message>". Tests start the app through Start.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TorneVex.Host
{
    public class Phone
    {
        const int settleMs = 100;
        static readonly Dictionary<string, string> resourceNames = new Dictionary<string, string>();
        static readonly ConditionalWeakTable<ImageSource, byte[]> imageBytes = new ConditionalWeakTable<ImageSource, byte[]>();
        internal static Phone current;

        internal readonly int threadId = Environment.CurrentManagedThreadId;
        internal readonly MainThread context = new MainThread();
        readonly List<(VisualElement element, Rectangle bounds)> screen = new List<(VisualElement, Rectangle)>();
        Page shown;

        public static void Main()
        {
            var phone = Start();
            string line;
            while ((line = Console.ReadLine()) != null)
                phone.Do(line);
        }

        /// <summary>
        /// Starts a new App on this thread, the phone's main thread from now on, and prints its screen.
        /// </summary>
        public static Phone Start()
        {
            if (current == null) {
                Device.PlatformServices = new HostPlatform();
                DependencyService.Register<ISystemResourcesProvider, HostResources>();
                MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Phone), Page.AlertSignalName, (page, alert) =>
                {
                    Console.WriteLine($"alert: {alert.Title}: {alert.Message}");
                    alert.SetResult(true);
                });
                var app = typeof(App).Assembly;
                foreach (var name in app.GetManifestResourceNames())
                    resourceNames[Convert.ToBase64String(Read(app.GetManifestResourceStream(name)))] = name.Replace("TorneVex.Interface.", "");
            }
            var phone = current = new Phone();
            phone.Run(() => new App(), 0);
            return phone;
        }

        /// <summary>
        /// Runs one command and prints the screen after it.
        /// </summary>
        public void Do(string command)
        {
            var words = command.Trim().Split(' ');
            var rest = string.Join(" ", words.Skip(1));
            switch (words[0]) {
                case "tap":
                    Run(() => Tap(Find(rest)), settleMs);
                    break;
                case "drag":
                    Run(() => Drag(Find(string.Join(" ", words.Skip(1).Take(words.Length - 3))),
                                   double.Parse(words[words.Length - 2]), double.Parse(words[words.Length - 1])), settleMs);
                    break;
                case "wait":
                    Run(() => { }, int.Parse(rest));
                    break;
                default:
                    Console.WriteLine("commands: tap N|TEXT, drag N|TEXT X Y, wait MS");
                    break;
            }
        }

        void Run(Action action, int ms)
        {
            var caller = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try {
                action();
                context.Pump(ms);
                while (HostTicker.Running)
                    context.Pump(16);
                Print();
            } finally {
                SynchronizationContext.SetSynchronizationContext(caller);
            }
        }

        void Print()
        {
            var app = Application.Current;
            var page = app.MainPage.Navigation.ModalStack.LastOrDefault() ?? app.MainPage;
            Enable(page);
            if (page != shown) {
                shown?.SendDisappearing();
                shown = page;
                page.SendAppearing();
                context.Pump(0);
            }
            page.Layout(new Rectangle(0, 0, 1024, 768));
            Layout(page);
            screen.Clear();
            Print(page, 0, Point.Zero);
            Console.WriteLine();
        }

        static void Enable(Element element)
        {
            if (element is VisualElement visual)
                visual.IsPlatformEnabled = true;
            foreach (var child in ((IElementController)element).LogicalChildren)
                Enable(child);
        }

        static void Layout(Element element)
        {
            (element as Page)?.ForceLayout();
            (element as Layout)?.ForceLayout();
            foreach (var child in ((IElementController)element).LogicalChildren)
                Layout(child);
        }

        void Print(Element element, int depth, Point origin)
        {
            if (!(element is VisualElement visual) || !visual.IsVisible)
                return;
            var bounds = new Rectangle(origin.X + visual.X + visual.TranslationX, origin.Y + visual.Y + visual.TranslationY, visual.Width, visual.Height);
            screen.Add((visual, bounds));
            var name = Name(visual);
            Console.WriteLine($"{new string(' ', 2 * depth)}{screen.Count} {visual.GetType().Name}{(name == null ? "" : " " + name)} @{bounds.X:0},{bounds.Y:0} {bounds.Width:0}x{bounds.Height:0}");
            foreach (var child in ((IElementController)element).LogicalChildren)
                Print(child, depth + 1, bounds.Location);
        }

        static string Name(VisualElement element)
        {
            switch (element) {
                case Label label:
                    return label.Text;
                case Button button:
                    return button.Text;
                case Image image when image.Source is FileImageSource file:
                    return Path.GetFileName(file.File);
                case Image image when image.Source != null:
                    return resourceNames.TryGetValue(Convert.ToBase64String(Bytes(image.Source)), out var name) ? name : "image";
                default:
                    return null;
            }
        }

        VisualElement Find(string target)
        {
            var found = int.TryParse(target, out var n) && n > 0 && n <= screen.Count
                ? screen[n - 1].element
                : screen.Select(shown => shown.element).FirstOrDefault(element => Name(element) == target);
            if (found == null)
                Console.WriteLine("not on the screen: " + target);
            return found;
        }

        static void Tap(VisualElement element)
        {
            if (element is Button button) {
                ((IButtonController)button).SendClicked();
                return;
            }
            for (var e = element as View; e != null; e = e.Parent as View) {
                var tap = e.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap != null) {
                    tap.SendTapped(e);
                    return;
                }
            }
        }

        void Drag(VisualElement element, double x, double y)
        {
            for (var e = element as View; e != null; e = e.Parent as View) {
                var pan = (IPanGestureController)e.GestureRecognizers.OfType<PanGestureRecognizer>().FirstOrDefault();
                if (pan != null) {
                    var bounds = screen.First(shown => shown.element == e).bounds;
                    pan.SendPanStarted(e, 1);
                    pan.SendPan(e, x - bounds.Center.X, y - bounds.Center.Y, 1);
                    pan.SendPanCompleted(e, 1);
                    return;
                }
            }
        }

        /// <summary>
        /// The pixel size of a PNG image, from its header.
        /// </summary>
        internal static Size ImageSize(ImageSource source)
        {
            var png = Bytes(source);
            if (png.Length < 24)
                return Size.Zero;
            return new Size(png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
        }

        static byte[] Bytes(ImageSource source)
        {
            return imageBytes.GetValue(source, _ =>
            {
                if (source is FileImageSource file) {
                    var path = Path.Combine(AppContext.BaseDirectory, file.File);
                    return File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
                }
                var stream = (source as StreamImageSource)?.Stream(CancellationToken.None).Result;
                return stream == null ? new byte[0] : Read(stream);
            });
        }

        static byte[] Read(Stream stream)
        {
            using (var bytes = new MemoryStream()) {
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }
    }

    /// <summary>
    /// The phone's main thread: work posted from timers, the ticker and awaited tasks waits here
    /// until the phone pumps it.
    /// </summary>
    class MainThread : SynchronizationContext
    {
        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        public override void Post(SendOrPostCallback d, object state) => work.Add(() => d(state));

        public void Pump(int ms)
        {
            var end = DateTime.UtcNow.AddMilliseconds(ms);
            while (work.TryTake(out var next, TimeSpan.FromTicks(Math.Max(0, (end - DateTime.UtcNow).Ticks))))
                next();
        }
    }
}
