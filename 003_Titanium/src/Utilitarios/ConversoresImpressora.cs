using System;
using System.Globalization;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Nome do modelo de impressora gravado no ponto de acesso (mode_impressora_*), como
    /// GerenciadorImpressoras o reconhece. 0 ou código desconhecido: nenhuma (""). Os modelos 4 e 7
    /// imprimem por um caminho (impressora do Windows ou de rede), sem porta.
    /// </summary>
    public class ConversorModeloImpressora : IValueConverter
    {
        private static readonly string[] Modelos = { "", "BEMATECH MP-4200", "BEMATECH MP-2500", "BEMATECH MP-2100", "INSTALADA NO WINDOWS", "ELGIN i9", "ELGIN MP-4200 ADV", "IMPRESSORA DE REDE" };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return int.TryParse(value?.ToString(), out var codigo) && codigo >= 0 && codigo < Modelos.Length ? Modelos[codigo] : "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (short)Math.Max(0, Array.IndexOf(Modelos, value as string));
        }
    }

    /// <summary>
    /// Nome da porta de impressora gravada no ponto de acesso (port_impressora_*). 0 é "REDE" (o
    /// caminho fica em path_impressora_*); 3 é "TCP", que também usa o caminho.
    /// </summary>
    public class ConversorPortaImpressora : IValueConverter
    {
        private static readonly string[] Portas = { "REDE", "USB", "COM1", "TCP", "COM2", "LPT1" };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return int.TryParse(value?.ToString(), out var codigo) && codigo >= 0 && codigo < Portas.Length ? Portas[codigo] : "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (short)Math.Max(0, Array.IndexOf(Portas, value as string));
        }
    }
}
