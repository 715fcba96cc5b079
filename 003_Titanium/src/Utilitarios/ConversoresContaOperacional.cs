using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Nome da conta recuado conforme o nível: grupos à esquerda, contas analíticas mais à direita.
    /// </summary>
    public class ConversorTabulacaoNomeContaOperacional : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is cash_conta_operacional conta)) return "";
            var nivel = conta.nume_nivel_quarto != 0 ? 3 : !conta.nume_nivel_terceiro.EstaNuloOuZero() ? 2 : !conta.nume_nivel_segundo.EstaNuloOuZero() ? 1 : 0;
            return new string(' ', nivel * 4) + conta.nome_conta_operacional;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Nome da natureza (tipo_natureza_conta), com os códigos que GridDetalheContaOperacional grava.
    /// </summary>
    public class ConversorNaturezaContaOperacionalNome : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as string)
            {
                case "A": return "ATIVO";
                case "P": return "PASSIVO";
                case "R": return "RECEITA";
                case "C": return "CUSTO";
                case "D": return "DESPESA";
                case "T": return "RESULTADO";
                case "L": return "PL";
                default: return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Cor de fundo de cada natureza na lista de contas.
    /// </summary>
    public class ConversorNaturezaContaOperacionalCor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as string)
            {
                case "A": return Brushes.LightSkyBlue;
                case "P": return Brushes.Khaki;
                case "R": return Brushes.LightGreen;
                case "C": return Brushes.Orange;
                case "D": return Brushes.LightCoral;
                case "T": return Brushes.Plum;
                case "L": return Brushes.LightGray;
                default: return Brushes.Transparent;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// "Fixa" ou "Var" (tipo_fixa_variavel, que não sendo "F" é variável) nas contas analíticas;
    /// vazio nos grupos.
    /// </summary>
    public class ConversorFixaVariavelContaOperacional : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is cash_conta_operacional conta) || conta.nume_nivel_quarto == 0) return "";
            return conta.tipo_fixa_variavel == "F" ? "Fixa" : "Var";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
