using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Titanium.Utilitarios;

// In namespace SyvoVio so the lists see it without a using of SyvoVio.Utilitarios.
namespace SyvoVio
{
    /// <summary>
    /// Telefone gravado só com dígitos exibido com DDD e hífen: "67999998888" aparece
    /// "(67)99999-8888" (TrataString.FormataTelefone).
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class ConversorNumTelefone : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return TrataString.FormataTelefone(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new string((value as string ?? "").Where(char.IsDigit).ToArray());
        }
    }
}
