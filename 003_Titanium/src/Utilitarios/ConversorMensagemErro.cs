namespace Titanium.Utilitarios
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>
    /// Shows the first message of a control's Validation.Errors, or "" when there is none.
    /// </summary>
    public class ConversorMensagemErro : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var erro = (value as IEnumerable<ValidationError>)?.FirstOrDefault();
            return erro?.ErrorContent?.ToString() ?? "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
