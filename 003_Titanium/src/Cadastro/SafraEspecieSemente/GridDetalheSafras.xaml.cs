using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.SafraEspecieSemente
{
    public partial class GridDetalheSafras : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Shared with DetalheSafras, which positions it on the item being edited.
        /// </summary>
        static BindingListCollectionView View;

        public System.Enum PermissaoTela => Permissoes.Titanium_Cadastro_Safras_Especies_SementesTL;
        public List<string> ErrosValidacao { get; set; }
        public BindingListCollectionView ViewAtual => View;
        public Panel ContainerCampos => camposGrid;
        public UIElement PrimeiroCampo => nomeSafraTextBox;

        public GridDetalheSafras(TitaniumEntidades contexto)
        {
            DataContext = contexto.farms_safra;
            InitializeComponent();

            ErrosValidacao = new List<string>();
            especieComboBox.ItemsSource = new EspecieItem().ListaItens;
            View = DetalheSafras.View;
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew makes the new season the current item, so the bound fields edit it.
            View.AddNew();
        }

        public bool AntesDeGravar()
        {
            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }
    }
}
