using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Coluna de texto das listas (ListaBase). A largura é proporcional: as colunas dividem a
    /// grade na razão dos seus valores.
    /// </summary>
    public class ColunaTexto : DataGridTextColumn
    {
        public ColunaTexto(string titulo, Binding binding, double largura, AlinhamentoColuna alinhamento = AlinhamentoColuna.ESQUERDA)
        {
            Header = titulo;
            Binding = binding;
            Width = new DataGridLength(largura, DataGridLengthUnitType.Star);
            HeaderStyle = EstiloCabecalho(alinhamento);
            CellStyle = EstiloCelula(alinhamento);
        }

        internal static Style EstiloCabecalho(AlinhamentoColuna alinhamento)
        {
            return alinhamento == AlinhamentoColuna.DIREITA ? Estilos.EstiloCabecalhoAlinhadoDireita
                : alinhamento == AlinhamentoColuna.CENTRO ? Estilos.EstiloCabecalhoAlinhadoCentro
                : Estilos.EstiloCabecalhoAlinhadoEsquerda;
        }

        internal static Style EstiloCelula(AlinhamentoColuna alinhamento)
        {
            return alinhamento == AlinhamentoColuna.DIREITA ? Estilos.EstiloColunaAlinhadaDireita
                : alinhamento == AlinhamentoColuna.CENTRO ? Estilos.EstiloColunaAlinhadaCentro
                : Estilos.EstiloColunaAlinhadaEsquerda;
        }
    }
}
