/*
 * Contract for downloading a zip from a URL into a named file, given the calling page.
 */
using Xamarin.Essentials;

namespace TorneVex
{
    public interface IDownloader
    {
        void DownloadZip(string url, string filename, MainPage caller);
    }
}
