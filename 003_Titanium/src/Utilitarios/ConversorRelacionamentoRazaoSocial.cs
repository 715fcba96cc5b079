/*
 * Shows a relationship key as its company name read from geral_relacionamento; ConvertBack returns
 * the value unchanged, so the binding only works one way.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Converter que converte o código de relacionamento em sua razão social
    /// Para uso no xaml
    /// </summary>
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorRelacionamentoRazaoSocial : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            short codigo = 0;
            // A non-numeric or out-of-range value parses to 0, which returns an empty string
            // before any query runs.
            short.TryParse(value.ToString(), out codigo);
           
            if (codigo == 0)
                return "";
            
            // The text stays "????" when no relationship has the key, so a missing record shows as
            // that marker instead of a blank.
            string razao = "????";

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                geral_relacionamento relacionamentoEncontrado = contexto.geral_relacionamento.
                    FirstOrDefault(p => p.codi_relacionamento == codigo);
                if (relacionamentoEncontrado != null)
                {
                    razao = relacionamentoEncontrado.nome_razao_social;
                    // The trade name is appended only if the legal name does not already contain
                    // it, comparing case-sensitively: "ABC LTDA" with trade name "ABC" stays as
                    // is, while with "LOJA" it becomes "ABC LTDA / LOJA".
                    if (!razao.Contains(relacionamentoEncontrado.nome_fantasia))
                    {
                        razao = razao + " / " + relacionamentoEncontrado.nome_fantasia;
                    }
                }
                return razao;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
