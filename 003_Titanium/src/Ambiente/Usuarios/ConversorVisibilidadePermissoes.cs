/*
 * Two one-way converters map a permission identifier to a Visibility. The first shows its element
 * only when the text contains "SN", the second only when it contains "TL". Otherwise both collapse
 * the element, and neither converts back.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Titanium.Ambiente.Usuarios
{
    public class ConversorVisibilidadePermissaoSN : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Contains is ordinal and case-sensitive, so "sn" collapses the element and so does
            // "XSN_Y".
            return value.ToString().Contains("SN") ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class ConversorVisibilidadePermissaoTL : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString().Contains("TL") ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
