/*
 * Lists the carrier reports, here one synthetic listing preselected, and generates the selected
 * one from the button or F9. Escape and the exit button hide the window instead of closing it.
 * Simulated Tab key presses are sent on construction, on load and when Enter is pressed in the
 * list.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;

namespace Titanium.Cadastro.Transportadoras.Relatorios
{
    /// <summary>
    /// Interaction logic for RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow
    {
        public List<RelatorioBase> Relatorios { get; set; }
        public RelatorioWindow()
        {
            InitializeComponent();

            Relatorios = new List<RelatorioBase>();
            Relatorios.Add(new RelatorioBase("Transportadoras - Sintético", "Lista o nome e telefones das transportadoras, por ordem alfabética.", new TransportadorasSintetico(), false));

            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;

            // Sends a simulated Tab key press; the Loaded handler sends another.
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender,
            System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }

        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
            // Parameters are cleared on each run so nothing set earlier reaches the Report
            // constructor, which does the generation.
            relatorio.Parametros.Clear();
            new Report(relatorio, exibeRelatorio, false);
        }

        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            var relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            // A missing selection, or one with no report class, shows a gray notice and generates
            // nothing.
            if (relatorio == null || relatorio.ClasseRelatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.CINZA);
                return;
            }
            GerarRelatorio(relatorio, true);
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape hides the window, which keeps the window object for reuse; F9 runs the same
            // path as the report button.
            if (e.Key == Key.Escape)
            {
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
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the list is swallowed and turned into a simulated Tab.
            if (e.Key != Key.Return) return;
            e.Handled = true;
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }
    }
}
