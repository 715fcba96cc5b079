/*
 * Two WPF binding converters for operational accounts (cash_conta_operacional). The first
 * translates between the database key codi_conta_operacional and the stored extended code
 * nume_codigo_extendido, opening a new TitaniumEntidades context on each call and querying the
 * table. The second needs no database: it builds the extended code text from the four level fields
 * of the account object it receives.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{

    /// <summary>
    /// Converter que converte o código no padrão BD (codi_conta_operacional)
    /// em código extendido (nume_codigo_extendido) e vice-versa
    /// </summary>
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorContaOperacionalCodigoExtendido : IValueConverter
    {
        /// <summary>
        /// Returns the stored nume_codigo_extendido for the account whose key equals the bound
        /// value, or an empty string when the value is null or no account has that key.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // short.Parse throws when the value's text is not an integer within the short
                // range.
                short codigo = short.Parse(value.ToString());
                cash_conta_operacional contaEncontrada = contexto.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == codigo);
                return contaEncontrada != null ? contaEncontrada.nume_codigo_extendido : "";
            }
        }


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                string textoDigitado = value.ToString();

                cash_conta_operacional contaEncontrada = contexto.cash_conta_operacional.
                    FirstOrDefault(p => p.nume_codigo_extendido == textoDigitado);
                // The typed text must match nume_codigo_extendido exactly, and an unknown text
                // yields 0.
                return contaEncontrada != null ? contaEncontrada.codi_conta_operacional : 0;
                
            }
        }
    }

    /// <summary>
    /// Converter que monta o código extendido a partir dos níveis da conta operacional
    /// </summary>
    [ValueConversion(typeof(cash_conta_operacional), typeof(string))]
    public class ConversorCodigoExtendidoContaOperacional : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            cash_conta_operacional contaEncontrada = value as cash_conta_operacional;
            // Levels are joined with dots: the second as is, the third padded to two digits and
            // the fourth to four digits, so levels 1, 2, 3 and 45 give "1.2.03.0045".
            string resposta = contaEncontrada.nume_nivel_primeiro.ToString();
            // A null or zero level is left out, so levels 1, 0, 3 and 0 give "1.03".
            if (!GerenciadorObjetos.EstaNuloOuZero(contaEncontrada.nume_nivel_segundo))
            {
                resposta += "." + contaEncontrada.nume_nivel_segundo;
            }
            if (!GerenciadorObjetos.EstaNuloOuZero(contaEncontrada.nume_nivel_terceiro))
            {
                resposta += "." + contaEncontrada.nume_nivel_terceiro.ToString().PadLeft(2, '0');
            }
            // The fourth level is tested only against zero, not through EstaNuloOuZero.
            if (contaEncontrada.nume_nivel_quarto != 0)
            {
                resposta += "." + contaEncontrada.nume_nivel_quarto.ToString().PadLeft(4, '0');
            }
            return resposta;
        }


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns the value unchanged, so text edited through this converter flows back as is.
            return value;
        }
    }
}
