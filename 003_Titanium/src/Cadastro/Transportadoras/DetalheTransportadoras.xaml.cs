/*
 * Builds the carrier detail screen: it moves the default view of the context's carrier set to the
 * record being edited, places the carrier field grid inside a DetalheBase, then starts either an
 * insertion or a view of that record.
 */
using System.Windows;
using System.Windows.Controls;
using Titanium.Controles;

namespace Titanium.Cadastro.Transportadoras
{
    public class DetalheTransportadoras : UserControl
    {
        private const string Titulo = "Transportadora";
        private GridDetalheTransportadoras detalhe;
        public static System.Windows.Data.BindingListCollectionView View;
        private DetalheBase detalheBase;
        public DetalheTransportadoras(TitaniumEntidades contexto, object ItemEdicao)
        {

            View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.geral_transportadora);

            // The view is positioned before the grid is built, so the grid's Loaded handler, which
            // reads the default view of the same set, sees this record as the current item.
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheTransportadoras(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            this.detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            //Se não foi passado um objeto de edição inicia uma inserção
            if (ItemEdicao == null) detalheBase.iniciaInsercao(null);
            else detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
