using System;
using System.Globalization;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Data nula ou DateTime.MinValue aparece vazia; as outras passam como estão (o StringFormat
    /// do Binding ainda se aplica).
    /// </summary>
    public class ConversorDataNulo : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime data && data != DateTime.MinValue ? value : "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DateTime.TryParse(value as string, culture, DateTimeStyles.None, out var data) ? (DateTime?)data : null;
        }
    }
}
