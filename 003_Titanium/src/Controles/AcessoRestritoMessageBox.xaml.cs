/*
 * Builds a restricted-access dialog. The constructor turns the permission enum value into readable
 * text and adds its level. On load, that text and the logged-in user's name fill the label and the
 * text box. Escape, Return or the cancel button close the window.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Input;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para AcessoRestritoMessageBox.xaml
    /// </summary>
    public partial class AcessoRestritoMessageBox
    {
        string TextoPermissao;
        public AcessoRestritoMessageBox(Enum permissao, TipoPermissao tipoPermissao)
        {
            string manteve = permissao.ToString();
            // Each "_" becomes " - ", and every "TL" and "SN" is removed wherever it appears in
            // the name, so "AB_CD" reads "AB - CD" before spacing is added.
            manteve = manteve.Replace("_", " - ").Replace("TL", "").Replace("SN", "");
            manteve = TrataString.AdicionaEspacos(manteve, true).Trim();
            TextoPermissao = manteve + " (Nível: " + tipoPermissao + ")";
            InitializeComponent();
            // Clearing the override puts the cursor back to normal while the dialog is shown.
            Mouse.OverrideCursor = null;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Login.UsuarioRegistrado must already be set when the window loads.
            restritoLabel.Content = "O acesso a esta operação não está disponível para " + Login.UsuarioRegistrado.nome_usuario + ".";
            mensagemRestritoTextBox.Text = "Permissão " + TextoPermissao;
            cancelarButton.Focus();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The key is marked handled before the close, so Return or Escape does not reach other
            // handlers.
            if (e.Key == Key.Escape || e.Key == Key.Return)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
