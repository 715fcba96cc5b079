/*
 * Dialog for choosing the current safra. The combo lists SafraItem entries and starts on
 * ListaSafras.SafraAtual. Confirming loads the chosen record and stores its code as the user's
 * U_ULTIMA_SAFRA_SELECIONADA parameter. It then sets SafraAtual, raises SelecaoSucesso, closes the
 * dialog and sends an F5 key press. Escape or Cancel closes the dialog without changing anything.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.SafraEspecieSemente
{
    public partial class SelecaoSafra
    {
        public farms_safra SafraSelecionada;
        public event EventHandler SelecaoSucesso;

        public SelecaoSafra()
        {
            InitializeComponent();
            safraComboBox.ItemsSource = new SafraItem().ListaItens;

            SafraSelecionada = ListaSafras.SafraAtual;
            if (SafraSelecionada != null)
            {
                safraComboBox.SelectedValue = SafraSelecionada.codi_safra;
            }
            safraComboBox.Focus();
        }

        private void ConfirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // With nothing picked, the dialog stays open and focus goes back to the combo.
            if (safraComboBox.SelectedValue == null)
            {
                safraComboBox.SelectedValue = ListaSafras.SafraAtual;
                safraComboBox.Focus();
                return;
            }

            // Converted to short to compare with codi_safra. First throws if no record has that
            // code.
            var codigoSafra = Convert.ToInt16(safraComboBox.SelectedValue);

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                SafraSelecionada = contexto.farms_safra.First(p => p.codi_safra == codigoSafra);
                GerenciadorParametros.DefineParametro(Login.UsuarioRegistrado, Parametros.U_ULTIMA_SAFRA_SELECIONADA, codigoSafra.ToString());
            }

            ListaSafras.SafraAtual = SafraSelecionada;
            SelecaoSucesso.Invoke(null, null);
            
            Close();
            // The simulated F5 press is sent after Close, so it reaches whichever window has focus
            // at that point.
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.F5);  
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                buttonCancelar_Click(null, null);
                // Marked handled so the Escape key goes no further.
                e.Handled = true;
            }
        }

        private void buttonCancelar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SafraPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the safra list as a modal popup that returns its pick into safraComboBox as a
            // SafraItem.
            var telaFilter = new Controles.Popup(new ListaSafras { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = safraComboBox, TipoComboBoxItem = typeof(SafraItem) } }, GetWindow(this));
            telaFilter.ShowDialog();
        }

        private void SelecaoSafra_OnActivated(object sender, EventArgs e)
        {
            // Focus goes back to the combo each time the window is activated.
            safraComboBox.Focus();
        }
    }
}
