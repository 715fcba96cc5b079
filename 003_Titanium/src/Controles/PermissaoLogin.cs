using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Asks a supervisor's login and password when the current user lacks a permission.
    /// SelecaoSucesso is raised only if that user holds the permission in the current company.
    /// </summary>
    public class PermissaoLogin : Window
    {
        private readonly Enum Permissao;
        private readonly System.Windows.Controls.TextBox loginTextBox = new System.Windows.Controls.TextBox();
        private readonly System.Windows.Controls.PasswordBox senhaPasswordBox = new System.Windows.Controls.PasswordBox();

        public event EventHandler SelecaoSucesso;

        public PermissaoLogin(Enum permissao)
        {
            Permissao = permissao;
            Title = "Autorização do Supervisor";
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.NoResize;

            var confirmarButton = new System.Windows.Controls.Button { Content = "Confirmar", IsDefault = true, Margin = new Thickness(0, 10, 5, 0) };
            var cancelarButton = new System.Windows.Controls.Button { Content = "Cancelar", IsCancel = true, Margin = new Thickness(0, 10, 0, 0) };
            confirmarButton.Click += ConfirmarButton_OnClick;
            var botoes = new System.Windows.Controls.StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            botoes.Children.Add(confirmarButton);
            botoes.Children.Add(cancelarButton);

            var painel = new System.Windows.Controls.StackPanel { Margin = new Thickness(10), MinWidth = 280 };
            painel.Children.Add(new Label { Content = "Permissão: " + permissao });
            painel.Children.Add(new Label { Content = "Login do Supervisor:" });
            painel.Children.Add(loginTextBox);
            painel.Children.Add(new Label { Content = "Senha:" });
            painel.Children.Add(senhaPasswordBox);
            painel.Children.Add(botoes);
            Content = painel;

            Mouse.OverrideCursor = null;
            Loaded += (s, e) => loginTextBox.Focus();
        }

        private void ConfirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            var login = loginTextBox.Text.Trim();
            // Same cipher and upper-casing as the user screens store the password with.
            var senha = new ValrazoCrypto(3637, 4515).Criptografa(senhaPasswordBox.Password.Trim().ToUpper());
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var supervisor = contexto.sistema_usuario.FirstOrDefault(p => p.logi_usuario == login && p.senh_usuario == senha);
                if (supervisor == null)
                {
                    MensagemAlerta.Exibe("Login e/ou senha inválidos.", CorFundo.VERMELHO, 0);
                    loginTextBox.Focus();
                    return;
                }
                if (!GerenciadorPermissoes.UsuarioPossui(Login.EmpresaRegistrada.codi_empresa, supervisor, Permissao, TipoPermissao.Sim, this))
                    return;
            }
            SelecaoSucesso?.Invoke(this, EventArgs.Empty);
            Close();
        }
    }
}
