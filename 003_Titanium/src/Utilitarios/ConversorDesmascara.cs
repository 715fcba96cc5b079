using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Binding dos campos com máscara (TextBoxMascarada). Um texto só de máscara ("__/__/____")
    /// grava nulo; datas e horas são lidas pela cultura; em campo texto só os dígitos e letras
    /// são gravados ("123.456.789-01" grava "12345678901").
    /// </summary>
    public class ConversorDesmascara : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime data) return data.ToString("dd/MM/yyyy", culture);
            if (value is TimeSpan hora) return hora.ToString(@"hh\:mm\:ss", culture);
            return value?.ToString() ?? "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var texto = (value ?? "").ToString();
            var conteudo = new string(texto.Where(char.IsLetterOrDigit).ToArray());
            if (conteudo == "") return null;

            var tipo = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (tipo == typeof(string) || tipo == typeof(object)) return conteudo;
            return TypeDescriptor.GetConverter(tipo).ConvertFrom(null, culture, texto.Replace("_", "").Trim());
        }
    }
}
