using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.DepartamentoSetor.Relatorios
{
    public partial class RelatorioWindow : Window
    {
        public List<RelatorioBase> Relatorios { get; set; }

        public RelatorioWindow()
        {
            InitializeComponent();
            Relatorios = new List<RelatorioBase>();
            // No report design for this screen is in the tree; the list stays empty, and
            // generating shows the "no valid report" message.

            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The report reads its own rows through ODBC; only the header parameters that Report
        /// sets are passed, so earlier values are cleared first.
        /// </summary>
        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
            relatorio.Parametros.Clear();
            new Report(relatorio, exibeRelatorio, false);
        }

        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            var relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            if (relatorio?.ClasseRelatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.CINZA);
                return;
            }

            GerarRelatorio(relatorio, true);
        }

        /// <summary>
        /// Escape closes and F9 generates; both are marked handled so the focused control does
        /// not see them.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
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
            Close();
        }

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            // A simulated Tab moves focus into the report list.
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus onward instead of acting in the list.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }
}
