/*
 * Turns a permission identifier into display text. It drops everything up to the first underscore,
 * turns the remaining underscores into " - " and removes the "TL" and "SN" markers.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.Usuarios
{
    public class ConversorNomePermissaoAtual : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string permissao = value.ToString();

	        var pos= permissao.IndexOf("_", 0, StringComparison.Ordinal);

			// An underscore at index 0 gives pos 0, so no prefix is stripped then.
			if (pos > 0)
			{
				permissao = permissao.Substring(pos+1);
			}

			// The result is passed through TrataString.AdicionaEspacos and then trimmed.
			return (TrataString.AdicionaEspacos(permissao.Replace("_", " - ").Replace("TL", "").Replace("SN", ""), true).Trim());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
