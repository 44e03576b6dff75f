using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace AppPaciente.Controls
{
    // An HTML message as formatted text: <br> and </p> break the line, <b>/<strong> make bold, other tags are dropped.
    public class HtmlLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var formatted = new FormattedString();
            var negrita = false;
            foreach (var parte in Regex.Split(value as string ?? "", "(<[^>]*>)"))
            {
                if (parte.StartsWith("<"))
                {
                    var tag = parte.Trim('<', '>', '/', ' ').Split(' ')[0].ToLower();
                    if (tag == "br" || (tag == "p" && parte.StartsWith("</")))
                        formatted.Spans.Add(new Span { Text = Environment.NewLine });
                    else if (tag == "b" || tag == "strong")
                        negrita = !parte.StartsWith("</");
                }
                else if (parte.Length > 0)
                    formatted.Spans.Add(new Span { Text = WebUtility.HtmlDecode(parte), FontAttributes = negrita ? FontAttributes.Bold : FontAttributes.None });
            }
            return formatted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
