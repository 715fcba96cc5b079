/*
 * A password-change dialog. The caller passes the owner window and the current password,
 * subscribes to SelecaoSucesso, and reads NovaSenha in its handler. The owner is dimmed to 0.3
 * opacity while the dialog is shown and restored when the dialog loses activation. The confirm
 * handler runs its checks in a fixed order and stops at the first failure, showing a grey alert
 * and focusing the offending box. Only when every check passes does it store the new password,
 * show a green alert, raise the event and close.
 */
using System;
using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.Usuarios
{
    /// <summary>
    /// Interação lógica para PopupAlteraSenha.xam
    /// </summary>
    public partial class PopupAlteraSenha : Window
    {
        /// <summary>
        /// Assigned only after every check passes. It holds the new password as typed, not
        /// upper-cased.
        /// </summary>
        public string NovaSenha;
        /// <summary>
        /// Compared with the upper-cased current-password entry, so it must be upper-case for that
        /// check to pass. For example, a stored "abc" never matches a typed "abc", which becomes
        /// "ABC".
        /// </summary>
        private string SenhaAtual;
        
        public event EventHandler SelecaoSucesso;
        public PopupAlteraSenha(Window owner, string senhaAtual)
        {
            InitializeComponent();

            SenhaAtual = senhaAtual;
            Owner = owner;
            // Window_Deactivated sets this back to 1.0.
            Owner.Opacity = 0.3;

            // Stays hidden until the confirmation handler runs for the first time.
            senhaDiferenteLabel.Visibility = Visibility.Hidden;

            Titanium.Controles.PasswordBox.FormataPasswordBox(senhaAtualPasswordBox);
            Titanium.Controles.PasswordBox.FormataPasswordBox(novaSenhaPasswordBox);
            Titanium.Controles.PasswordBox.FormataPasswordBox(confirmacaoSenhaPasswordBox);

            senhaAtualPasswordBox.Focus();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void PopupDetalhe_OnActivated(object sender, EventArgs e)
        {
            Opacity = 1.0;
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            // Runs on any loss of activation, not only on close, so switching to another window
            // also restores the owner.
            Owner.Opacity = 1.0;
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void PopupSenha_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The upper-cased copies are used only for the emptiness checks and the
            // current-password comparison. The mismatch and "same as current" checks below compare
            // the raw text.
            var senha = senhaAtualPasswordBox.Password.ToUpper();
            var novaSenha = novaSenhaPasswordBox.Password.ToUpper();
            var confirmacao = confirmacaoSenhaPasswordBox.Password.ToUpper();

            if (string.IsNullOrWhiteSpace(senha))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário preencher a senha atual.",
                    CorFundo.CINZA);
                senhaAtualPasswordBox.Focus();
                return;
            }

            if (string.IsNullOrWhiteSpace(novaSenha))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário preencher a nova senha.",
                    CorFundo.CINZA);
                novaSenhaPasswordBox.Focus();
                return;
            }

            if (string.IsNullOrWhiteSpace(confirmacao))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário preencher a confirmação da nova senha.",
                    CorFundo.CINZA);
                confirmacaoSenhaPasswordBox.Focus();
                return;
            }

            if (senha != SenhaAtual)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a senha atual está incorreta.",
                    CorFundo.CINZA);
                senhaAtualPasswordBox.Focus();
                return;
            }

            // This comparison is case-sensitive: "abc" and "ABC" are different here, even though
            // both upper-case to the same value.
            if (novaSenhaPasswordBox.Password != confirmacaoSenhaPasswordBox.Password)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a nova senha está diferente de sua confirmação. Por favor, corrija.",
                    CorFundo.CINZA);
                confirmacaoSenhaPasswordBox.Focus();
                return;
            }

            // Uses raw text, so "abc" as the current password and "ABC" as the new one pass this
            // check.
            if (senhaAtualPasswordBox.Password == novaSenhaPasswordBox.Password)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a nova senha não pode ser igual à senha atual. Por favor, corrija.",
                    CorFundo.CINZA);
                novaSenhaPasswordBox.Focus();
                return;
            }

            NovaSenha = novaSenhaPasswordBox.Password;

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", senha alterada com sucesso.",
                    CorFundo.VERDE);

            // NovaSenha is already set when subscribers run, and the window closes only after they
            // return.
            SelecaoSucesso(null, null);
            Close();
        }

        private void ConfirmacaoSenhaPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Compares the two boxes each time it runs, so the label reflects their state at that
            // moment.
            senhaDiferenteLabel.Visibility = novaSenhaPasswordBox.Password != confirmacaoSenhaPasswordBox.Password ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
