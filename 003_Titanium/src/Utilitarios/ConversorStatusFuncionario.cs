using System;
using System.Globalization;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Nome do status do funcionário (stat_funcionario) e dos filtros da seleção de funcionários.
    /// Um código sem nome aparece como está.
    /// </summary>
    public class ConversorStatusFuncionario : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as string)
            {
                case "A": return "ATIVO";
                case "D": return "DESLIGADO";
                case "N": return "NÃO DESLIGADOS";
                case "T": return "TODOS";
                default: return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
