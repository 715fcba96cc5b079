/*
 * Dialog that asks for another user's login and password to authorize one action. The constructor
 * shows the action title and stores the requested permission. Confirmar checks that both fields
 * are filled, transforms the password with ValrazoCrypto and looks the user up in sistema_usuario.
 * If the user exists and holds the permission with TipoPermissao.Sim for the logged company,
 * SelecaoSucesso is raised and the window closes. Callers subscribe to SelecaoSucesso before
 * showing the window; a found user without the permission just closes the dialog.
 */
namespace Titanium.Controles
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Utilitarios;

    public partial class AutorizacaoEspecial : Window
    {
        /// <summary>
        /// Checked against the user who types the credentials, not the logged-in user.
        /// </summary>
        public Permissoes PermissaoSolicitada;

        public AutorizacaoEspecial(string tituloAutorizacao, Permissoes permissaoSolicitada)
        {
            InitializeComponent();
            mensagemLabel.Content = "É necessário obter Autorização para " + tituloAutorizacao + ".";
            PermissaoSolicitada = permissaoSolicitada;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            loginTextBox.Focus();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Each empty-field check shows an alert naming the logged-in user, refocuses that
            // field and returns before any database access.
            if (string.IsNullOrWhiteSpace(loginTextBox.Text))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O LOGIN deve ser preeenchido.",
                    CorFundo.VERMELHO, 0);
                loginTextBox.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(senhaTextBox.Password))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a SENHA deve ser preenchida.",
                    CorFundo.VERMELHO, 0);
                senhaTextBox.Focus();
                return;
            }
            var login = loginTextBox.Text.Trim();
            // The password is trimmed and upper-cased before the transform, so case typed by the
            // user makes no difference to the comparison with senh_usuario.
            var senha = senhaTextBox.Password.Trim().ToUpper();
            ValrazoCrypto c = new ValrazoCrypto(3637, 4515);
            senha = c.Criptografa(senha.ToUpper());
            // A new entity context is built for each confirmation, and the first row matching both
            // login and transformed password is used.
            var usu = new TitaniumEntidades(Login.ConexaoStringTitanium).sistema_usuario
                    .FirstOrDefault(p => p.logi_usuario == login && p.senh_usuario == senha);
            if (usu != null)
            {
                if (GerenciadorPermissoes.UsuarioPossui(Login.EmpresaRegistrada.codi_empresa, usu, PermissaoSolicitada, TipoPermissao.Sim, null))
                    SelecaoSucesso.Invoke(null, null);
                Close();
            }
            else
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario + ", Login e/ou senha inválidos.", CorFundo.VERMELHO, 0);
                loginTextBox.Focus();
            }
        }

        public event EventHandler SelecaoSucesso;

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Enter confirms straight from the password box, and Tab jumps to the confirm button
        /// instead of following the default tab order.
        /// </summary>
        private void senhaPasswordBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                confirmarButton_OnClick(null, null);
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                confirmarButton.Focus();
            }
        }
    }
}
