/*
 * Report picker window for carriers. The constructor fills a list box with the available
 * RelatorioBase entries and preselects the first one. The generate button or F9 sends the selected
 * entry to GerarRelatorio, which clears its parameters and builds a Report from it. Esc and the
 * exit button hide the window rather than close it, so the same instance can be shown again.
 * Several handlers simulate a Tab key press to move keyboard focus.
 */
namespace Titanium.Cadastro.Transportadores.Relatorios
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    using Titanium.Controles;

    /// <summary>
    /// Lógica interna para RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow : System.Windows.Window
    {
        public List<RelatorioBase> Relatorios { get; set; }

        public RelatorioWindow()
        {
            this.InitializeComponent();

            // cria a lista de relatórios válidos
            this.Relatorios = new System.Collections.Generic.List<Titanium.Controles.RelatorioBase>
            {
                // Manutenção

                new RelatorioBase(
                    "Transportadores/Caminhões - Sintético",
                    "Lista o nome e telefones dos transportadores, por ordem alfabética.",
                    new TransportadoresSintetico(),
                    false)
            };

            // define o datasource da lista como a lista de relatórios
            this.selecaoRelatorioListBox.ItemsSource = this.Relatorios;
            // Preselecting index 0 lets the generate button work immediately; with the single
            // entry defined here, it is the only choice.
            this.selecaoRelatorioListBox.SelectedIndex = 0;

            // dá tab na inicialização
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
            // remove parâmetros de tentativas de geração prévias (evita erros na inserção de parâmetros com mesmo nome).
            relatorio.Parametros.Clear();

            var novoRelatorio = new Report(relatorio, exibeRelatorio);
        }

        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            var relatorio = (this.selecaoRelatorioListBox.SelectedItem as RelatorioBase);

            // The null-conditional covers both an empty selection and an entry without a report
            // class, and either case shows a message instead of generating a report.
            if (relatorio?.ClasseRelatorio == null)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.CINZA);
                return;
            }

            // chama o GerarRelatorio via objeto RelatorioBase
            this.GerarRelatorio(relatorio, true);
        }

        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // fecha a tela ao pressionar Esc
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.Hide();
                e.Handled = true;
            }

            // simula click no gerarrelatorioButton.
            if (e.Key == System.Windows.Input.Key.F9)
            {
                // Sender and event args are passed as null, which works because the click handler
                // never reads them.
                this.relatorioButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            // dá tab na inicialização
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                e.Handled = true;
                // Enter is marked handled and turned into a Tab, so it moves focus out of the list
                // instead of acting inside it.
                MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }
}
