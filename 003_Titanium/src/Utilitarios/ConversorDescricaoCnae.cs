/*
 * Converts between a CNAE's internal key codi_cnae and text. Convert returns the CNAE description
 * desc_cnae for the key, while ConvertBack looks up by the CNAE number nume_cnae and returns the
 * key. Each call opens its own TitaniumEntidades context.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Converter que converte entre o código do CNAE e sua descricao detalhada
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class ConversorDescricaoCnae : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // short.Parse throws on text that is not an integer within the short range.
                short codigo = short.Parse(value.ToString());
                fiscal_cnae cnaeEncontrado = contexto.fiscal_cnae.FirstOrDefault(p => p.codi_cnae == codigo);
                return cnaeEncontrado == null ? "" : cnaeEncontrado.desc_cnae;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                string codigo = value.ToString();

                // The match on nume_cnae is exact, and 0 is returned when nothing matches.
                fiscal_cnae cnaeEncontrado = contexto.fiscal_cnae.FirstOrDefault(p => p.nume_cnae == codigo);
                return cnaeEncontrado != null ? cnaeEncontrado.codi_cnae : 0;

            }
        }
    }
}
