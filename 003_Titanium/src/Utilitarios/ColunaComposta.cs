using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Coluna cuja célula tem texto, cor de fundo e cor do texto ligados cada um ao seu Binding
    /// (ex.: a natureza da conta escrita sobre a sua cor). O campo do construtor ordena a coluna e
    /// é o texto enquanto BindingTexto não for trocado.
    /// </summary>
    public class ColunaComposta : DataGridColumn
    {
        private readonly AlinhamentoColuna alinhamento;

        public Binding BindingTexto { get; set; }
        public Binding BindingFundo { get; set; }
        public Binding BindingFrente { get; set; }

        public ColunaComposta(string titulo, string campo, double largura, AlinhamentoColuna alinhamento = AlinhamentoColuna.ESQUERDA)
        {
            this.alinhamento = alinhamento;
            Header = titulo;
            SortMemberPath = campo;
            BindingTexto = new Binding(campo);
            Width = new DataGridLength(largura, DataGridLengthUnitType.Star);
            IsReadOnly = true;
            HeaderStyle = ColunaTexto.EstiloCabecalho(alinhamento);
            CellStyle = ColunaTexto.EstiloCelula(alinhamento);
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var texto = new TextBlock
            {
                TextAlignment = alinhamento == AlinhamentoColuna.DIREITA ? TextAlignment.Right : alinhamento == AlinhamentoColuna.CENTRO ? TextAlignment.Center : TextAlignment.Left
            };
            texto.SetBinding(TextBlock.TextProperty, BindingTexto);
            if (BindingFrente != null) texto.SetBinding(TextBlock.ForegroundProperty, BindingFrente);

            var fundo = new Border { Child = texto };
            if (BindingFundo != null) fundo.SetBinding(Border.BackgroundProperty, BindingFundo);
            return fundo;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }
}
