using System;
using System.Globalization;
using Xamarin.Forms;

namespace AppPaciente.Converter
{
    // A date as text, in the format given as parameter (dd/MM/yyyy by default).
    public class DateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime fecha ? fecha.ToString(parameter as string ?? "dd/MM/yyyy", culture) : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
