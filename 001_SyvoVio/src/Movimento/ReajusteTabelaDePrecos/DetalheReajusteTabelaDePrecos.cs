/*
 * Opens the detail screen for one price-table adjustment. It points the shared collection view at
 * the given item and places the detail grid inside a DetalheBase. It opens in insert mode when no
 * item is passed, and in view mode otherwise.
 */
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;

namespace SyvoVio.Movimento.ReajusteTabelaDePrecos
{
    public class DetalheReajusteTabelaDePrecos : UserControl
    {
        #region Variáveis
        private const string Titulo = "Reajuste da Tabela de Preços de Corridas";
        public GridDetalheReajusteTabelaDePrecos detalhe;
        public static BindingListCollectionView View;
        private DetalheBase detalheBase;
        #endregion

        #region Construtor
        public DetalheReajusteTabelaDePrecos(SyvoVioEntidades contexto, object ItemEdicao)
        {
            // View is static, so building another detail screen reassigns it for every instance;
            // DetalheBase navigates through this same view.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.syvovio_reajuste_tabela);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheReajusteTabelaDePrecos(contexto);

            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            // A null item starts a new adjustment; an existing one opens for viewing only, because
            // the alter button is collapsed.
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
                detalheBase.alterarButton.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        #endregion
    }
}
