/*
 * Maps one-letter status codes to their uppercase labels and back, with no database access. The
 * two switches mirror each other over the same ten codes, so every label produced by Convert
 * converts back to its original letter.
 */
using System;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Classe que faz a conversão do código de status em seu respectivo nome e vice-versa
    /// </summary>
    [ValueConversion(typeof(string), typeof(short))]
    public class ConversorStatusPedidoERomaneio : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";
            // Matching is exact and case-sensitive: "n", any unknown code and null all yield an
            // empty string.
            switch (value.ToString())
            {
                case "N":
                    return "NOVO";
                case "D":
                    return "EM DIGITAÇÃO";
                case "G":
                    return "AGUARDANDO AUTORIZAÇÃO";
                case "Z":
                    return "COMPRA AUTORIZADA";
                case "A":
                    return "AGUARDANDO ENTREGA";
                case "E":
                    return "ENTREGUE";
                case "P":
                    return "ENTREGA PARCIAL";
                case "C":
                    return "CANCELADO";
                case "F":
                    return "FINALIZADO";
                case "T":
                    return "TODOS";
                default:
                    return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";
            // Labels must match exactly, including the accented characters in "EM DIGITAÇÃO" and
            // "AGUARDANDO AUTORIZAÇÃO"; anything else, or null, returns an empty string.
            switch (value.ToString())
            {
                // The cases come in a different order than in Convert, but each pair is the same,
                // for example AGUARDANDO ENTREGA goes back to A.
                case "NOVO":
                    return "N";
                case "EM DIGITAÇÃO":
                    return "D";
                case "AGUARDANDO ENTREGA":
                    return "A";
                case "AGUARDANDO AUTORIZAÇÃO":
                    return "G";
                case "COMPRA AUTORIZADA":
                    return "Z";
                case "CANCELADO":
                    return "C";
                case "ENTREGUE":
                    return "E";
                case "FINALIZADO":
                    return "F";
                case "ENTREGA PARCIAL":
                    return "P";
                case "TODOS":
                    return "T";
                default:
                    return "";
            }
        }
    }
}
