using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Titanium.Cadastro.Relacionamentos
{
    public class DetalheRelacionamentos : UserControl
    {
        private const string Titulo = "Relacionamento";
        private readonly GridDetalheRelacionamentos detalhe;

        /// <summary>
        /// The grid copies this view in its constructor and moves it on insertion.
        /// </summary>
        public static BindingListCollectionView View;

        private readonly DetalheBase detalheBase;

        public DetalheRelacionamentos(TitaniumEntidades contexto, object ItemEdicao)
        {
            // Positioned before the grid is built, because the grid takes View.CurrentItem as its
            // DataContext.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_relacionamento);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheRelacionamentos(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            // A null ItemEdicao starts an insertion; otherwise the record opens read-only.
            if (ItemEdicao == null) detalheBase.iniciaInsercao(null);
            else detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
