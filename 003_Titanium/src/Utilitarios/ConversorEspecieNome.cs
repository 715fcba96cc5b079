using System;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Converte o código da espécie (farms_safra.codi_especie) no nome da espécie cultivada, para
    /// a lista de safras.
    /// </summary>
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorEspecieNome : IValueConverter
    {
        /// <summary>
        /// Null, zero, non-numeric or unknown codes show an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";
            short codigoEspecie = 0;
            short.TryParse(value.ToString(), out codigoEspecie);
            if (codigoEspecie == 0)
                return "";
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                farms_especie especieEncontrada = contexto.farms_especie.FirstOrDefault(p => p.codi_especie == codigoEspecie);
                return especieEncontrada != null ? especieEncontrada.nome_especie : "";
            }
        }

        /// <summary>
        /// This converter is for display only, so the value is returned unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
