using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Mostra o CPF gravado só com dígitos como 000.000.000-00 (e um CNPJ de 14 dígitos como
    /// 00.000.000/0000-00); outro texto aparece como está.
    /// </summary>
    public class ConversorCpf : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var texto = (value ?? "").ToString().Trim();
            if (texto.Length == 11 && texto.All(char.IsDigit))
                return long.Parse(texto).ToString(@"000\.000\.000\-00");
            if (texto.Length == 14 && texto.All(char.IsDigit))
                return long.Parse(texto).ToString(@"00\.000\.000\/0000\-00");
            return texto;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new string((value ?? "").ToString().Where(char.IsDigit).ToArray());
        }
    }
}
