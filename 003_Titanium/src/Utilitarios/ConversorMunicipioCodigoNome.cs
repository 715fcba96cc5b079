/*
 * Turns a municipality key into the display text "name - state" from sistema_municipio;
 * ConvertBack hands the value back unchanged, so the conversion only works one way.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Converter que converte o código de municipio em seu Nome e Estado
    /// Para uso no xaml
    /// </summary>
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorMunicipioCodigoNome : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";
            int codigoMunicipio = 0;
            // TryParse leaves 0 when the text is not an integer, so unparsable values and key 0
            // both return an empty string without touching the database.
            int.TryParse(value.ToString(), out codigoMunicipio);
            if (codigoMunicipio == 0)
                return "";
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                sistema_municipio municipioEncontrado = contexto.sistema_municipio.
                    FirstOrDefault(p => p.codi_municipio == codigoMunicipio);
                // Name and state are joined with " - ", and an unknown key gives an empty string.
                return municipioEncontrado != null ? municipioEncontrado.nome_municipio + " - " + municipioEncontrado.esta_municipio : "";
                
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
