// Stand-in for the Forms9Patch package, which is not served here: TorneVex uses its Label
// only as a plain Xamarin.Forms Label.
namespace Forms9Patch
{
    public class Label : Xamarin.Forms.Label
    {
    }
}
