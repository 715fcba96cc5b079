/*
 * Converts between codi_cnae and the CNAE number shown on screen. Convert finds the record by key
 * and passes its nume_cnae through TrataString.FormataCnae, and ConvertBack finds the record by
 * the entered number and returns its key. Each call uses its own TitaniumEntidades context.
 */
using System;
using System.Windows.Data;
using System.Linq;
using Titanium.Utilitarios;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Converter que converte entre o código e o "numero do CNAE" que é como aparece na tela
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class ConversorNumeroCnae : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // short.Parse throws on non-integer or out-of-range text.
                short codigo = short.Parse(value.ToString());
                fiscal_cnae cnaeEncontrado = contexto.fiscal_cnae.FirstOrDefault(p => p.codi_cnae == codigo);

                return cnaeEncontrado != null ? TrataString.FormataCnae(cnaeEncontrado.nume_cnae) : "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                string codigo = value.ToString();

                // The entered text is compared with nume_cnae as is, with no reformatting here,
                // and no match yields 0.
                fiscal_cnae cnaeEncontrado = contexto.fiscal_cnae.FirstOrDefault(p => p.nume_cnae == codigo);
                return cnaeEncontrado != null ? cnaeEncontrado.codi_cnae : 0;

            }
        }
    }
}
