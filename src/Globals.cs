using Xamarin.Forms;

namespace TorneVex
{
    /// <summary>
    /// State shared by the pages and the UI elements. MainPage sets mp, backIcon, showGoBack and
    /// showHint.
    /// </summary>
    public static class Globals
    {
        public static MainPage mp;
        public static bool isAndroid;
        /// <summary>
        /// The icon file of the chapter being worked on, under Hej1_Media/Theme_Icons.
        /// </summary>
        public static string backIcon;
        public static bool showGoBack;
        public static bool showHint;

        static Globals()
        {
            isAndroid = Device.RuntimePlatform == Device.Android;
        }

        /// <summary>
        /// The sizes in UIElements are made for a page 1024 units wide; 1 while the page has no width yet.
        /// </summary>
        public static double getScale()
        {
            if (mp == null || mp.Width <= 0) {
                return 1;
            }
            return mp.Width / 1024;
        }
    }
}
