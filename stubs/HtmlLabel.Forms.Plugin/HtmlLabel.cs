// Stand-in for the HtmlLabel.Forms.Plugin package, which is not served here: a Label whose
// Text holds HTML. There is no HTML renderer on the stand-in phone, so the markup is kept as it is.
namespace LabelHtml.Forms.Plugin.Abstractions
{
    public class HtmlLabel : Xamarin.Forms.Label
    {
    }
}
