/*
 * Starts the app with MainPage, which builds the chapters' start view.
 */
using Xamarin.Forms;

namespace TorneVex
{
    public class App : Application
    {
        public App()
        {
            MainPage = new MainPage();
        }
    }
}
