/*
 * Window that lists RelatorioBase entries and generates the selected one. Generation happens on
 * the button click or on F9: it checks that the selected entry has a ClasseRelatorio, clears its
 * parameters and constructs a Report from it. Escape and the exit button hide the window instead
 * of closing it, so the same instance can be shown again. KeyboardSimulator sends Tab presses to
 * move focus, including when Return is pressed in the list.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using MouseKeyboardLibrary;


namespace Titanium.Movimento.CartaFrete.Relatorios
{
    /// <summary>
    ///     Lógica interna para RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow : Window
    {
        public RelatorioWindow()
        {
            InitializeComponent();

            // ItemsSource is bound to this list instance. List<T> raises no change notifications,
            // so items added later do not appear until the binding is refreshed, and assigning a
            // new list to Relatorios does not rebind the ListBox.
            Relatorios = new List<RelatorioBase>();
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;
            // Sends a simulated Tab key press to move keyboard focus off the initial element.
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);

        }

        public List<RelatorioBase> Relatorios { get; set; }


        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Public, and also invoked from the F9 handler with null arguments, so it must not rely on
        /// sender or e.
        /// </summary>
        public void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;
            var relatorioSelecionado = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            if (relatorioSelecionado == null || relatorioSelecionado.ClasseRelatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", nenhum relatório válido foi selecionado.", CorFundo.CINZA);
                return;
            }

            // Parameters are cleared before the Report is built, so values from an earlier run are
            // not reused.
            relatorioSelecionado.Parametros.Clear();
            relatorioSelecionado.Parametros.Clear();
            var rel = new Report(relatorioSelecionado, true, false, "", false, "", 1);
            carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Hide keeps the window instance alive for reuse; marking the key handled stops it
        /// reaching other controls.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Hide();
                e.Handled = true;
            }

            if (e.Key == Key.F9)
            {
                gerarRelatorioButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        /// <summary>
        /// Return in the list is turned into a Tab, moving focus onward instead of letting the
        /// ListBox handle the key.
        /// </summary>
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }
}
