/*
 * Report picker window for the job-position screens. It fills a list box with the available
 * reports, here one CargosRelacao entry, and generates the selected one from the button or F9.
 * Keyboard navigation moves focus with simulated Tab presses. Enter in the list is turned into
 * Tab, and Escape closes the window.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.TabelasBase.Cargos.Relatorios
{
    public partial class RelatorioWindow : Window
    {
        public List<RelatorioBase> Relatorios { get; set; }

        public RelatorioWindow()
        {
            InitializeComponent();
            Relatorios = new List<RelatorioBase>();

            Relatorios.Add(new RelatorioBase("Cargos - Relação", "Lista o nome dos cargos cadastrados no Sistema, por ordem alfabética.", new CargosRelacao()));

            selecaoRelatorioListBox.ItemsSource = Relatorios;
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab); //Foca o ListBox
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Gera o relatório selecionado e exibe a janela, caso "exibeRelatorio" seja true
        /// </summary>
        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
            // Parameters are cleared on every run, so nothing from an earlier generation with the
            // same RelatorioBase object carries over; the Report constructor does the generation,
            // and exibeRelatorio decides whether the result is shown.
            relatorio.Parametros.Clear();
            new Report(relatorio, exibeRelatorio, false);
        }
        
        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            var relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            // Both no selection and an entry without a report class stop here with a grey notice,
            // and no report is generated.
            if (relatorio == null || relatorio.ClasseRelatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.CINZA);
                return;
            }

            GerarRelatorio(relatorio, true);
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
                e.Handled = true;
            }
            if (e.Key == Key.F9)
            {
                // F9 reuses the button handler, passing null sender and args, which that handler
                // never reads.
                this.relatorioButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is marked handled so the list box does not act on it, and a simulated Tab
            // takes its place to move focus to the next control.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }
}
