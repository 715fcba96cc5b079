/*
 * Binding converter that yields a DataGridRow's one-based position. It is also a markup extension
 * so XAML can use it inline, and every use of the extension receives the same static instance,
 * created on first use.
 */
namespace Titanium.Utilitarios
{
    using System;
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;

    public class ConversorIndiceLinha : MarkupExtension, IValueConverter
    {
        private static ConversorIndiceLinha converter;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var row = value as DataGridRow;
            if (row != null)
            {
                // GetIndex is zero-based, so the first row shows 1. Anything that is not a
                // DataGridRow yields -1.
                return row.GetIndex() + 1;
            }

            return -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return converter ?? (converter = new ConversorIndiceLinha());
        }
    }
}
