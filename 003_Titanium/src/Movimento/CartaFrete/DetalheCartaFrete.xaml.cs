/*
 * Opens the detail screen for one freight letter. It takes the default collection view over the
 * context's freight letters and makes the given item current. It then puts a GridDetalheCartaFrete
 * inside a DetalheBase frame, starting insertion when no item is passed and viewing otherwise.
 */
using Titanium.Controles;

namespace Titanium.Movimento.CartaFrete
{
    public class DetalheCartaFrete : System.Windows.Controls.UserControl
    {
        private const string Titulo = "Carta Frete";
        private GridDetalheCartaFrete detalhe;
        public static System.Windows.Data.BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheCartaFrete(TitaniumEntidades contexto, object ItemEdicao)
        {
            // Kept in a static field because GridDetalheCartaFrete reads DetalheCartaFrete.View in
            // its constructor, so this must be assigned before the grid is created.
            View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.geral_carta_frete);

            //seleciona o item a ser editado
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheCartaFrete(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;

            detalheBase.inicializaBanco(contexto, View);

            if(ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
