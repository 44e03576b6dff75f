// XAML markup extension: an image embedded in this assembly, named relative to the Pridevel namespace.
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Pridevel
{
    [ContentProperty(nameof(Source))]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider) => ImageSource.FromResource("Pridevel." + Source, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
    }
}
