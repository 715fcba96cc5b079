using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Titanium.Cadastro.SafraEspecieSemente
{
    public class DetalheSafras : UserControl
    {
        private const string Titulo = "Safra";
        private readonly GridDetalheSafras detalhe;

        public static BindingListCollectionView View;

        private readonly DetalheBase detalheBase;

        public DetalheSafras(TitaniumEntidades contexto, object ItemEdicao)
        {
            // Same default view the grid binds to, so moving it here selects the grid's item.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.farms_safra);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheSafras(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            // A null ItemEdicao starts an insertion; otherwise the season opens read-only.
            if (ItemEdicao == null) detalheBase.iniciaInsercao(null);
            else detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
