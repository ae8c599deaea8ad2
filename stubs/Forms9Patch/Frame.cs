// Stand-in for the Forms9Patch package, which is not served here: a Xamarin.Forms Frame with
// only the outline members that TorneVex sets. The outline is drawn by the Frame's own border.
using Xamarin.Forms;

namespace Forms9Patch
{
    public class Frame : Xamarin.Forms.Frame
    {
        public new Color OutlineColor
        {
            get => BorderColor;
            set => BorderColor = value;
        }

        public float OutlineRadius
        {
            get => CornerRadius;
            set => CornerRadius = value;
        }

        public float OutlineWidth { get; set; }
    }
}
