/*
 * Field grid for editing a department/sector record, driven by a detail frame through
 * IDetalheGrid. Its data context is the context's department set, and every check and filter reads
 * the edited record from that set's default view CurrentItem. The operational-account combo lists
 * only accounts with tipo_natureza_conta "D" and a non-zero nume_nivel_quarto. Choosing a cost
 * centre narrows the list further, to accounts whose default cost centre matches it or is 0.
 * Before a save, a name already used by another record is rejected. Both lookup buttons open list
 * screens as popups that write the chosen item back into their combo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Cadastro.CentroDeCustos;
using Titanium.Cadastro.ContaOperacional;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.DepartamentoSetor
{
    public partial class GridDetalheDepartamentoSetor : UserControl, IDetalheGrid
    {
        private TitaniumEntidades Contexto;
        public System.Enum PermissaoTela => Permissoes.Titanium_Cadastro_DepartamentoSetorTL;
        /// <summary>
        /// Static and shared by all instances; each constructor call resets it to the default view
        /// of the set it binds.
        /// </summary>
        private static BindingListCollectionView  View;
        public List<String> ErrosValidacao { get; set; }
        public BindingListCollectionView ViewAtual => View;
        public Panel ContainerCampos => camposGrid;
        public UIElement PrimeiroCampo => nomeDepartamentoSetorTextBox;
        public bool UtilizaSpedContribuicoes;
        public GridDetalheDepartamentoSetor(TitaniumEntidades contexto)
        {
            Contexto = contexto;
            DataContext = contexto.geral_departamento_setor;

            InitializeComponent();

            ErrosValidacao = new List<string>();
            // Taken after DataContext is set and from the same source, so this is the view whose
            // current item the bound fields follow.
            View = System.Windows.Data.CollectionViewSource.GetDefaultView(DataContext) as BindingListCollectionView;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The account list is rebuilt on every Loaded event. The selected value is saved first
            // because replacing ItemsSource can drop the selection, and it is then written back.
            Object codiContaOperacionalBkp = contaOperacionalComboBox.SelectedValue;
            List<ItemCaixaCombinacao> ListaContas = new ContaOperacionalItem(p => p.tipo_natureza_conta == ("D") && p.nume_nivel_quarto != 0, "").ListaItens;

            contaOperacionalComboBox.ItemsSource = ListaContas;
            contaOperacionalComboBox.SelectedValue = codiContaOperacionalBkp;

            // The cost centres are listed the same way; restoring the selection refilters the
            // accounts through CentroDeCustosComboBox_OnSelectionChanged.
            Object codiCentroCustoBkp = centroCustoComboBox.SelectedValue;
            centroCustoComboBox.ItemsSource = new CentroDeCustosItem().ListaItens;
            centroCustoComboBox.SelectedValue = codiCentroCustoBkp;
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew also makes the new record the view's current item, which AntesDeGravar and
            // the combo handlers then read.
            geral_departamento_setor vd = (geral_departamento_setor)View.AddNew();
        }

        public Boolean AntesDeGravar()
        {
            geral_departamento_setor itemAtual = View.CurrentItem as geral_departamento_setor;
            // Exact-name match against the context's records. The record's own code is excluded,
            // so saving an existing record with an unchanged name passes. A false result is how
            // the clash is reported to the caller.
            if (Contexto.geral_departamento_setor.Any(p => p.nome_departamento_setor == itemAtual.nome_departamento_setor && p.codi_departamento_setor != itemAtual.codi_departamento_setor))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este DEPARTAMENTO/SETOR já está cadastrado.", CorFundo.CINZA, 000);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The remaining IDetalheGrid hooks accept every step and do nothing else.
        /// </summary>
        public Boolean DepoisDeGravar(Boolean isInsercao, object item)
        {
            return true;
        }

        public Boolean AoCancelar()
        {
            return true;
        }

        public Boolean AoAlterarOuIncluir()
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        private void CentroDeCustosEntradaPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the cost-centre list as a modal popup and passes it the combo that is to
            // receive the chosen item.
            var telaFilter = new Popup(new ListaCentroDeCustos { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = centroCustoComboBox, TipoComboBoxItem =  typeof (CentroDeCustosItem) } }, Window.GetWindow(this));
            telaFilter.ShowDialog();
        }

        private void ContaOperacionalPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The cost centre comes from the edited record. The popup lists "D" accounts whose
            // default cost centre equals it or is 0, and the combo filter also drops level-zero
            // accounts. ItemPesquisaValido refuses a level-zero pick with an alert, because such
            // an account is a group. Example: with cost centre 5, accounts defaulting to 5 or to 0
            // are offered.
            short? centroCustoAtual = (View.CurrentItem as geral_departamento_setor).codi_centro_custo;
            var telaPesquisa = new Popup(new ListaContaOperacional(p => ((p as cash_conta_operacional).tipo_natureza_conta == "D") && ((p as cash_conta_operacional).codi_centro_custo_padrao == centroCustoAtual || ((p as cash_conta_operacional).codi_centro_custo_padrao == 0))) { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = contaOperacionalComboBox, TipoComboBoxItem = typeof(ContaOperacionalItem), FiltroComboBoxItem= new Func<object, Boolean>(p => ((p as cash_conta_operacional).tipo_natureza_conta == "D") && ((p as cash_conta_operacional).nume_nivel_quarto != 0) && ((p as cash_conta_operacional).codi_centro_custo_padrao== centroCustoAtual || ((p as cash_conta_operacional).codi_centro_custo_padrao == 0))), ItemPesquisaValido = new Func<object, Boolean>(o => { if ((o as cash_conta_operacional).nume_nivel_quarto == 0) { MensagemAlerta.Exibe("A conta selecionada corresponde a um grupo, e portanto não aceita lançamentos.", CorFundo.VERMELHO, 0); return false; } return true; }) } }, Window.GetWindow(this));
            telaPesquisa.ShowDialog();
        }

        private void CentroDeCustosComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns early while the view, its current item or the account combo is not yet
            // available.
            if (View == null || View.CurrentItem == null ||  contaOperacionalComboBox == null) return;

            geral_departamento_setor current = (View.CurrentItem as geral_departamento_setor);
            short? codigoCentroDeCustos = current.codi_centro_custo;
            object valorBkpConta = contaOperacionalComboBox.SelectedValue;

            // Uses the same rule as the popup filter: non-zero fourth level, tipo "D", and a
            // default cost centre equal to the record's or 0. The previous account is then set
            // back, and it stays selected only if it is still in the narrowed list.
            contaOperacionalComboBox.ItemsSource = new ContaOperacionalItem(p => p.nume_nivel_quarto != 0 && p.tipo_natureza_conta == "D" 
            
                && ( p.codi_centro_custo_padrao ==  codigoCentroDeCustos || p.codi_centro_custo_padrao == 0), "").ListaItens;
            contaOperacionalComboBox.SelectedValue = valorBkpConta;
        }
    }
}
