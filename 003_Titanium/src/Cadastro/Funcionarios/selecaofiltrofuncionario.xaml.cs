/*
 * Filter window for the employee list. Its status and cost centre properties read and write static
 * fields, so the chosen values outlive the window and ListaFuncionarios reads them directly in its
 * query; Filtro itself accepts everything. Confirming (button or F9) marks success, raises
 * SelecaoSucesso and hides the window. Cancelling (button or Escape) only hides it.
 */
using System;
using System.ComponentModel;
using System.Data.Objects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Titanium.Utilitarios;
using Titanium.Controles;

namespace Titanium.Cadastro.Funcionarios
{
    /// <summary>
    /// Lógica para SelecaoFiltroFuncionario.xaml.
    /// </summary>
	
	#pragma warning disable 1591
	
    public partial class SelecaoFiltroFuncionario : INotifyPropertyChanged, IPesquisaComposta
    {
        public TitaniumEntidades Contexto;
        /// <summary>
        /// Static and shared by every instance; 0 means all cost centres.
        /// </summary>
        public static short CentroDeCustosAtual;
        public short CodigoCentroDeCustos
        {
            get { return CentroDeCustosAtual; }
            set
            {
                CentroDeCustosAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CodigoCentroDeCustos"));
            }
        }

        public static string StatusAtual;

        public string StatusFuncionario
        {
            get { return StatusAtual; }
            set
            {
                StatusAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("StatusFuncionario"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Always accepts every item, so the actual filtering happens in the list's query through
        /// the static fields.
        /// </summary>
        public Func<object, bool> Filtro
        {
            get
            {
                return p => true;
            }
        }

        public bool SelecionadoComSucesso { get; private set; }

        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroFuncionario(TitaniumEntidades contexto)
        {
            Mouse.OverrideCursor = null;
            DataContext = this;
            Contexto = contexto;

            InitializeComponent();

            ((statusFuncionarioComboBox.ItemsSource as System.Collections.Generic.List<ItemCaixaCombinacao>)).Insert(0, new ItemCaixaCombinacao("T", 0, "TODOS"));
            ((statusFuncionarioComboBox.ItemsSource as System.Collections.Generic.List<ItemCaixaCombinacao>)).Insert(0, new ItemCaixaCombinacao("N", 0, "NÃO DESLIGADOS"));
            statusFuncionarioComboBox.SelectedIndex = 0;
            
            centroDeCustosComboBox.ItemsSource = new CentroDeCustosItem(p=>p.codi_centro_custo >0,"TODOS").ListaItens;
            centroDeCustosComboBox.SelectedIndex = 0;
            
            Activated += (sender, args) =>
            {
                centroDeCustosComboBox.Focus();
            };
        }

        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }
            else if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = false;
            // Hide keeps the window instance alive instead of closing it.
            Hide();
        }

        private void PesquisaComposta_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Devolve atributos em uso no OWNER
            if (Owner != null) Owner.Opacity = 1;
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            this.SelecionadoComSucesso = true;
            // SelecaoSucesso is raised before hiding, so the list refreshes with the static values
            // this window has just set.
            SelecaoSucesso(null, null);
            Hide();
        }
    }
}
