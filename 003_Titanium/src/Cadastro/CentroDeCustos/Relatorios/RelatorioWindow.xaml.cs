/*
 * Report picker for cost centers. It offers one listing in a list box and runs the chosen entry
 * through Controles.Report, from the button or from F9. Escape and the exit button hide the window
 * instead of closing it. Simulated Tab keystrokes, sent at construction, on load and on Enter in
 * the list, move focus along.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.CentroDeCustos.Relatorios
{
    /// <summary>
    /// Lógica interna para RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow
    {
        #region Constructors (1) 

        public RelatorioWindow()
        {
            InitializeComponent();
            
            
            // The list is filled before it becomes ItemsSource; a List does not notify, so entries
            // added later would not appear.
            Relatorios = new List<RelatorioBase>();
            
            
                Relatorios.Add(new RelatorioBase("Listagem - Centros de Custo",
                                             "Lista sinteticamente os centros de custo cadastrados.",
                                             new ListagemCentroDeCustos(),false));
            

            selecaoRelatorioListBox.ItemsSource = Relatorios;

            // The keyboard simulator sends a system-level Tab keystroke to whichever window holds
            // focus at that moment; the Loaded handler sends another.
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        #endregion Constructors 

        #region Properties (1) 

        public List<RelatorioBase> Relatorios { get; set; }

        #endregion Properties 

        #region Methods (7) 

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The no-filters label is only ever made visible here; choosing another entry leaves
            // its visibility unchanged.
            if (selecaoRelatorioListBox.SelectedIndex == 0)
                naoFiltrosLabel.Visibility = Visibility.Visible;
           
        }

        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
            // Parametros is emptied before every run, so no parameters from an earlier run reach
            // the report.
            relatorio.Parametros.Clear();
          
            new Controles.Report(relatorio,exibeRelatorio, false, "", false, "", 1);
            
          
        }

        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            var relatorio = (selecaoRelatorioListBox.SelectedItem as RelatorioBase);

            // This catches both an empty selection and an entry without a report class; F9 reaches
            // here with null sender and args, which are not used.
            if (relatorio?.ClasseRelatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario+", nenhum relatório válido foi selecionado.", CorFundo.CINZA, 0);
                return;
            }


             GerarRelatorio(relatorio, true);

        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Hide keeps the window instance, so it can be shown again with its list and
                // selection intact.
                Hide();
                e.Handled = true;
            }
            if (e.Key == Key.F9)
            {
                relatorioButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter is consumed in the list box and replaced by a simulated Tab, so it moves
                // focus rather than acting on the list.
                e.Handled = true;
                MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }

        #endregion Methods 
    }

   }
