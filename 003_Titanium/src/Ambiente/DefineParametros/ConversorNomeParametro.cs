/*
 * WPF value converters for the parameter list. One turns a stored parameter name into a readable
 * title. The other two choose between the yes/no editor (for names containing "SN") and the text
 * editor (for all other names). None of them supports converting back.
 */
#region

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

#endregion

namespace Titanium.Ambiente.DefineParametros
{
    public class ConversorNomeParametro : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Drops "_SN", then the first two characters (the type letter and the separator after
            // it), then turns underscores into spaces: "E_ENVIA_EMAIL_SN" becomes "E_ENVIA_EMAIL",
            // then "ENVIA_EMAIL", then "ENVIA EMAIL".
            return value.ToString().Replace("_SN","").Substring(2).Replace("_", " ");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class ConversorVisibilidadeParametroSN : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Looks for "SN" anywhere in the text, not only at the end.
            return value.ToString().Contains("SN") ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class ConversorVisibilidadeParametroTexto : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value.ToString().Contains("SN") ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
