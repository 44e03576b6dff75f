using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace AppPaciente
{
    // A picture kept as base64 text shown as an image.
    public class ImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var base64 = value as string;
            return string.IsNullOrEmpty(base64) ? null : ImageSource.FromStream(() => new MemoryStream(System.Convert.FromBase64String(base64)));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
