// Part of the phone stand-in (see Phone.cs): the platform services that a Xamarin.Forms
// platform would give, for a console program. Timers and the animation ticker run on
// System.Threading.Timer and hand their work to the phone's main thread; text is measured roughly.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TorneVex.Host
{
    class HostPlatform : IPlatformServices
    {
        public bool IsInvokeRequired => Environment.CurrentManagedThreadId != Phone.current.threadId;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => Phone.current.context.Post(_ => action(), null);

        public Ticker CreateTicker() => new HostTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => BeginInvokeOnMainThread(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        /// <summary>Each character is half the font size wide and a line 1.2 font sizes high.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            if (view is Image image)
                return new SizeRequest(Phone.ImageSize(image.Source));
            var text = (view as Label)?.Text ?? (view as Button)?.Text ?? "";
            var fontSize = (view as IFontElement)?.FontSize ?? 14;
            var padding = view is Button ? 20 : 0;
            var width = text.Length * fontSize * 0.5;
            var lines = Math.Max(1, Math.Ceiling(width / Math.Max(1, widthConstraint - padding)));
            return new SizeRequest(new Size(Math.Min(width, widthConstraint - padding) + padding, lines * fontSize * 1.2 + padding));
        }

        /// <summary>
        /// Every named size is 14 in this stub, whatever size is asked for; a real platform gives a
        /// different size for each NamedSize.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

        public Color GetNamedColor(string name) => Color.Default;

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException("no network on the stand-in phone");

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void QuitApplication()
        {
        }
    }

    class HostTicker : Ticker
    {
        static Timer timer;

        /// <summary>Whether an animation is running.</summary>
        public static bool Running => timer != null;

        protected override void EnableTimer()
        {
            timer = new Timer(_ => Device.BeginInvokeOnMainThread(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    class HostResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
