/*
 * Holds the field grid for one time-clock record and exposes it to its host frame through
 * IDetalheGrid. The host reads the first field to focus, the field container and the current view.
 * It calls the lifecycle hooks around insert, save and cancel. Every hook here returns true and
 * does nothing else, so the frame's own flow decides each outcome.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Titanium.Cadastro.Funcionarios;
using Titanium.Controles;
using Titanium.Utilitarios;


namespace Titanium.Movimento.MarcacaoPonto
{
    public partial class GridDetalheMarcacaoPonto : UserControl, IDetalheGrid
    {
        #region Componentes

        public Enum PermissaoTela { get { return (Enum)Permissoes.Titanium_Movimento_MarcacaoPontoTL; } }
        public List<string> ErrosValidacao { get; set; }
        public UIElement PrimeiroCampo { get { return funcionarioComboBox; } }
        public BindingListCollectionView ViewAtual { get { return View; } }
        public Panel ContainerCampos { get { return camposGrid; } }
        private BindingListCollectionView View;

        #endregion


        #region Construtores

        public GridDetalheMarcacaoPonto(TitaniumEntidades contexto)
        {
            DataContext = contexto.geral_marcacao_ponto;
            InitializeComponent();
            // Lists employees whose code is above zero; the last argument is true unless the
            // company parameter for accessing other companies' and branches' employees is "S".
            funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0, "", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S").ListaItens;
            ErrosValidacao = new List<string>();
            // Taken after InitializeComponent from the same set used as DataContext, so ViewAtual
            // and InicializaNovo work on the collection the bound fields show.
            View = (BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(DataContext);
        }


        #endregion

        /// <summary>
        /// Ignores itemPrevio; adding through the view creates a blank record and makes it the
        /// current item for the bound fields.
        /// </summary>
        public void InicializaNovo(object itemPrevio) { geral_marcacao_ponto novo = (geral_marcacao_ponto)View.AddNew(); }
        public bool AntesDeGravar() {  return true; }

        public bool DepoisDeGravar(bool isInsercao, object item) { return true; }

        public bool AoCancelar() { return true; }

        public bool AoAlterarOuIncluir() { return true; }

        public void AlteracaoEncerrada() { }

        public void ExecutaKeyDown(object sender, KeyEventArgs e) { }

        /// <summary>
        /// Opens the employee list as a modal popup over this window, with funcionarioComboBox set
        /// as the box that receives the chosen employee.
        /// </summary>
        private void codiFuncionarioPesquisaButton_OnClick(object sender, RoutedEventArgs e) => new Popup(new ListaFuncionarios() { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = funcionarioComboBox, TipoComboBoxItem = typeof(FuncionariosItem) } }, Window.GetWindow(this)).ShowDialog();
    }
}
