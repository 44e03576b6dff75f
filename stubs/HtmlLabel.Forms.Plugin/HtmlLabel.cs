// Stand-in for HtmlLabel.Forms.Plugin (not served here): a Label whose text is HTML, through Forms' own TextType.Html.
namespace LabelHtml.Forms.Plugin.Abstractions
{
    public class HtmlLabel : Xamarin.Forms.Label
    {
        public HtmlLabel() { TextType = Xamarin.Forms.TextType.Html; }
    }
}
