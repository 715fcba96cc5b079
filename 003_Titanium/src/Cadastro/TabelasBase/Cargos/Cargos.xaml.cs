/*
 * Detail-form grid for job-position records that plugs into the shared detail screen through
 * IDetalheGrid. It binds to the context's geral_cargo set and exposes a collection view over it.
 * When insertion starts it adds a new row through that view, and its save, cancel and edit hooks
 * all let the operation continue.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.TabelasBase.Cargos
{
    public partial class GridDetalheCargos : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Static, so every instance shares one view, and each new grid replaces it with the
        /// default view of its own context's set.
        /// </summary>
        static BindingListCollectionView View;

        public System.Enum PermissaoTela => Permissoes.Titanium_Cadastro_CargosTL;
        public List<string> ErrosValidacao { get; set; }
        public BindingListCollectionView ViewAtual => View;
        public Panel ContainerCampos => camposGrid;
        public UIElement PrimeiroCampo => nomeTextBox;

        public GridDetalheCargos(TitaniumEntidades contexto)
        {
            DataContext = contexto.geral_cargo;
            InitializeComponent();

            ErrosValidacao = new List<string>();
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew both creates the row and makes it the view's current item, which the bound
            // fields then edit.
            var novoItemPm = (geral_cargo)View.AddNew();
        }

        public bool AntesDeGravar()
        {
            // Returning true lets the save continue; no field checks are made for this record
            // type.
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
