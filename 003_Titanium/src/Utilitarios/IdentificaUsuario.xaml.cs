/*
 * Asks the user for a login and password, dimming the owner window to 0.3 opacity while open and
 * restoring it on Closing. Confirming first requires both fields. It then accepts a fixed support
 * login checked against Login.ObterSenhaDoDia, or encrypts the password and looks up a matching
 * row in sistema_usuario. Success stores the user in Login.UsuarioRegistrado, stamps
 * Login.HoraLogin and closes. Cancel stores a placeholder user instead, so every close through the
 * buttons or Escape leaves a non-null user. The alert texts read
 * Login.UsuarioRegistrado.nome_usuario, so a user must already be set before this window opens.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;
using System.Linq;
using MouseKeyboardLibrary;
using MouseKeyboard = MouseKeyboardLibrary.KeyboardSimulator;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Interaction logic for identificaUsuario.xaml
    /// </summary>
    public partial class IdentificaUsuario : Window
    {
        public event EventHandler SelecaoSucesso;

        public IdentificaUsuario(Window owner)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;

            if (owner != null)
            {
                owner.Opacity = 0.3;
            }

            // Both buttons end in Close, so this handler restores the owner on every exit path,
            // the window's own close button included.
            this.Closing += (b, c) =>
            {
                if (owner != null)
                    owner.Opacity = 1;
            };

            loginTextBox.Focus();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the cancel path, so the placeholder user replaces the previous
            // one rather than keeping it.
            if (e.Key == Key.Escape) //cancela
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(loginTextBox.Text))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O campo Login deve ser preeenchido.", CorFundo.VERMELHO, 0);
                loginTextBox.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(senhaTextBox.Password))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O campo Senha deve ser preenchido.", CorFundo.VERMELHO, 0);
                senhaTextBox.Focus();
                return;
            }

            string login = loginTextBox.Text.Trim();
            // The password is trimmed and upper-cased before either check, so " abc " is compared
            // or encrypted as "ABC".
            string senha = senhaTextBox.Password.Trim().ToUpper();

            // The support user is built in memory with code 0 and stat_usuario_registrado false;
            // it is never read from the database.
            if (login=="TPS" && ( senha == Login.ObterSenhaDoDia() ))
            {
                Login.UsuarioRegistrado = new sistema_usuario();
                Login.UsuarioRegistrado.codi_usuario = 0;
                Login.UsuarioRegistrado.nome_usuario="Suporte Valrazo Sistemas";
                Login.UsuarioRegistrado.logi_usuario="TPS";
                Login.UsuarioRegistrado.stat_usuario_registrado = false;
                Login.HoraLogin = DateTime.Now;
            }
            else
            {

                // Login and encrypted password must match in the same row; on no match the window
                // stays open.
                ValrazoCrypto cripto = new ValrazoCrypto(3637, 4515);
                senha = cripto.Criptografa(senha);
                var db = new TitaniumEntidades(Login.ConexaoStringTitanium);
                sistema_usuario obj = db.sistema_usuario.FirstOrDefault(p => p.logi_usuario == login && p.senh_usuario == senha);
                if (obj != null)
                {
                    Login.UsuarioRegistrado = obj;
                    Login.HoraLogin = DateTime.Now;
                }
                else
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Login e/ou senha inválidos.", CorFundo.VERMELHO, 0);
                    loginTextBox.Focus();
                    return;
                }
            }
            Close();
        }



        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Code 0 and the "???" login mark the unidentified user to later readers of
            // Login.UsuarioRegistrado.
            Login.UsuarioRegistrado = new sistema_usuario()
            {
                codi_usuario = 0,
                nome_usuario="USUÁRIO NÃO IDENTIFICADO",
                logi_usuario="???",
                codi_sistema_usuario_responsavel = 0
            };
            Login.HoraLogin = DateTime.Now;
            Close();
        }

        private void efetuaTabulacao(object sender, KeyEventArgs e)
        {

            UIElement elementoOrigem = e.OriginalSource as UIElement;

            // Up moves focus to the previous element, and Down or Return to the next, in tab
            // order. Handled stops the text box from also acting on the key.
            if (e.Key == Key.Up)
            {
                elementoOrigem.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                e.Handled = true;
            }
            if (e.Key == Key.Down || e.Key == Key.Return)
            {
                elementoOrigem.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }

        private void senhaTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Return first sends a simulated Return key press, then efetuaTabulacao moves
                // focus on.
                MouseKeyboard.KeyPress(System.Windows.Forms.Keys.Return);
            }

            efetuaTabulacao(sender, e);
        }

        private void LoginTextBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            efetuaTabulacao(sender, e);
        }
    }
}
