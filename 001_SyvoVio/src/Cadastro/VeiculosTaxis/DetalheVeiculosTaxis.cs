/*
 * Builds the detail screen for one taxi vehicle record. It takes the default collection view over
 * the context's vehicle set, moves its current position to the item being edited, and places the
 * field grid inside a generic detail frame. A null item starts an insert; any other item is opened
 * for viewing.
 */
using System.Windows.Data;
using Titanium.Controles;



namespace SyvoVio.Cadastro.VeiculosTaxis
{
    public class DetalheVeiculosTaxis : System.Windows.Controls.UserControl
    {
        private const string Titulo = "Veículo / Táxi";

        private readonly GridDetalheVeiculosTaxis detalhe;

        /// <summary>
        /// Static so the field grid's constructor can read it, which means it must be assigned
        /// before the grid is created below.
        /// </summary>
        public static BindingListCollectionView View;

        private readonly DetalheBase detalheBase;

        public DetalheVeiculosTaxis(SyvoVioEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.syvovio_veiculo_taxi);

            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheVeiculosTaxis(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            if (ItemEdicao == null)
            {
                detalheBase.iniciaInsercao(null);
            }
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
            }
        }
    }
}
