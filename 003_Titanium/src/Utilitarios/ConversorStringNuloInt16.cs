namespace Titanium.Utilitarios
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Binds a nullable Int16 column to a combo box value: no selection, or empty text, stores
    /// null rather than failing the conversion.
    /// </summary>
    [ValueConversion(typeof(Int16?), typeof(object))]
    public class ConversorStringNuloInt16 : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
                return null;
            return System.Convert.ToInt16(value, culture);
        }
    }
}
