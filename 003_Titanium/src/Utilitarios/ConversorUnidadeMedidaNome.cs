/*
 * Converts between the unit-of-measure key codi_unidade_medida and its text unid_medida from
 * geral_unidade_medida, opening a new TitaniumEntidades context on each call. When a lookup fails,
 * each direction returns a fixed marker or 0 instead of throwing.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{

    /// <summary>
    /// Converte a descrição da unidade de medida para seu código na tabela
    /// geral_unidade_medida
    /// </summary>
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorUnidadeMedidaNome : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // "??" marks a null value and "!!" a key with no matching unit, so the two cases can
            // be told apart on screen.
            if (value == null)
                return "??";

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                short codigo = 0;
                // Unparsable text leaves codigo at 0, and the query still runs with key 0.
                short.TryParse(value.ToString(), out codigo);
                geral_unidade_medida unidadeEncontrada = contexto.geral_unidade_medida.
                    FirstOrDefault(p => p.codi_unidade_medida == codigo);
                return unidadeEncontrada != null ? unidadeEncontrada.unid_medida : "!!";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return 0;

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                string textoDigitado = value.ToString();
                geral_unidade_medida unidadeEncontrada = contexto.geral_unidade_medida.
                    FirstOrDefault(p => p.unid_medida == textoDigitado);
                // Typed text must equal unid_medida exactly; no match or a null value gives 0.
                return unidadeEncontrada == null ? 0 : unidadeEncontrada.codi_unidade_medida;
            }
        }
    }
}
