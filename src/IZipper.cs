/*
 * Contract for unzipping a named file, given the calling page.
 */
namespace TorneVex
{
    public interface IZipper
    {
        void unZipMe(string filename, MainPage caller);
    }
}
