using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Titanium.Ambiente.Empresa
{
    public class DetalheEmpresa : UserControl
    {
        private const string Titulo = "Empresa";
        private readonly GridDetalheEmpresa detalhe;

        /// <summary>
        /// GridDetalheEmpresa copies this view in its constructor and moves it on insertion.
        /// </summary>
        public static BindingListCollectionView View;

        private readonly DetalheBase detalheBase;

        public DetalheEmpresa(TitaniumEntidades contexto, object ItemEdicao)
        {
            // Positioned before the grid is built, because the grid takes View.CurrentItem as its
            // DataContext.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.sistema_empresa);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheEmpresa(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            // A null ItemEdicao starts an insertion, which the grid refuses once the licence's
            // limit of active companies is reached.
            if (ItemEdicao == null) detalheBase.iniciaInsercao(null);
            else detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
