/*
 * Binding converter that turns an employee code into the employee's name by querying a new
 * TitaniumEntidades context on every conversion. ConvertBack returns its input unchanged.
 */
namespace Titanium.Utilitarios
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    [ValueConversion(typeof(Int16), typeof(string))]
    public class ConversorFuncionarioCodigoNome : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return "????";
            }

            using (var banco = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                Int16 codigo = 0;
                // A value that does not parse as Int16 leaves codigo at 0, so it gets the same
                // fixed support label as code 0.
                Int16.TryParse(value.ToString(), out codigo);
                if (codigo == 0)
                {
                    return "SUPORTE VERTEX SOFTWARE";
                }

                var funcionario = banco.geral_funcionario.FirstOrDefault(p => p.codi_funcionario == codigo);
                // A code with no matching row shows "???", which differs from the "????" shown for
                // a null value.
                return funcionario != null ? funcionario.nome_funcionario : "???";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
