using System;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{

    /// <summary>
    /// Converter que converte o código do relacionamento no código reduzido e vice-versa
    /// Para uso em telas onde haja a pesquisa por código reduzido. No caso, se a pesquisa se basear codi_relacionamento
    /// bastar usar o Binding OneWay. Se a pesquisa for por nume_codigo_reduzido, deve-se usar TwoWay
    /// </summary>
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorRelacionamentoCodigoReduzido : IValueConverter
    {
        /// <summary>
        /// Null, zero, non-numeric or unknown relationship codes all give 0. Zero returns before
        /// any database query.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return 0;

            short codigo = 0;
            short.TryParse(value.ToString(), out codigo);
            
            if (codigo == 0)
                return 0;

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                geral_relacionamento relacionamentoEncontrado = contexto.geral_relacionamento.
                    FirstOrDefault(p => p.codi_relacionamento == codigo);
                return relacionamentoEncontrado != null ? relacionamentoEncontrado.nume_codigo_reduzido : 0;
            }
        }


        /// <summary>
        /// This is the direction used by TwoWay bindings. The typed reduced code is parsed as a
        /// short, so non-numeric text or anything above 32767 becomes 0 and returns 0 without a
        /// query. An unknown reduced code also returns 0.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return 0;

            short codigo = 0;
            short.TryParse(value.ToString(), out codigo);
            if (codigo == 0)
                return 0;

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                geral_relacionamento relacionamentoEncontrado = contexto.geral_relacionamento.
                    FirstOrDefault(p => p.nume_codigo_reduzido == codigo);
                return relacionamentoEncontrado == null ? 0 : relacionamentoEncontrado.codi_relacionamento;
            }     
        }
    }
}
