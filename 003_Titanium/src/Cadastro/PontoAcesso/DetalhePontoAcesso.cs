/*
 * Builds the edit screen for one access point by nesting a GridDetalhePontoAcesso inside a
 * DetalheBase, then starts DetalheBase in insert mode for a null item or in view mode otherwise.
 */
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Titanium.Cadastro.PontoAcesso
{
    public class DetalhePontoAcesso : UserControl
    {
        private const string Titulo = "Cadastro de Ponto de Acesso";

        private GridDetalhePontoAcesso detalhe;

        public static BindingListCollectionView View;

        private DetalheBase detalheBase;

        public DetalhePontoAcesso(TitaniumEntidades contexto, object ItemEdicao)
        {
            // View is static, so every instance shares it and the most recently constructed screen
            // replaces the view that earlier screens set.
            View = (BindingListCollectionView) CollectionViewSource.GetDefaultView(contexto.sistema_ponto_de_acesso);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalhePontoAcesso(contexto);

            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
                detalheBase.iniciaInsercao();
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);


        }
    }
}
