/*
 * Contract for reading an image file's size as a Xamarin.Forms Size.
 */
namespace TorneVex.Utils
{
    public interface IImageResource
    {
        Xamarin.Forms.Size GetSize(string fileName);
    }

}
