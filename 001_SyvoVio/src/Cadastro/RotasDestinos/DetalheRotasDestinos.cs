using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace SyvoVio.Cadastro.RotasDestinos
{
    public class DetalheRotasDestinos : UserControl
    {
        private const string Titulo = "Rota / Destino";

        private readonly GridDetalheRotasDestinos detalhe;

        public static BindingListCollectionView View;

        private readonly DetalheBase detalheBase;

        public DetalheRotasDestinos(SyvoVioEntidades contexto, object ItemEdicao)
        {
            // View must be set before the grid is created, because the grid copies this static
            // field in its constructor.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.syvovio_rota);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheRotasDestinos(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            // A null ItemEdicao opens the form to insert a new route; any other value opens it
            // for viewing.
            if (ItemEdicao == null) detalheBase.iniciaInsercao(null);
            else detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
