/*
 * Asks for a user's password and reports the result through two events. The constructor loads the
 * user by code through a new context and sets the number of wrong tries allowed. Confirm compares
 * the uppercased, trimmed input with the stored password: a match raises SelecaoSucesso and
 * closes, and a mismatch counts down, raising SelecaoInvalida once the tries run out. Cancel
 * raises SelecaoInvalida and closes, while Escape only closes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Ambiente.Usuarios
{
    public partial class PopupConfirmaSenha : Window
    {
        private sistema_usuario Usuario;

        private short TentativasRestantes;

        public event EventHandler SelecaoSucesso;
        public event EventHandler SelecaoInvalida;

        public PopupConfirmaSenha(Window owner, short codigoUsuario, short maximoTentativas = 1)
        {
            this.Owner = owner;
            InitializeComponent();
            TentativasRestantes = maximoTentativas;
            var titContext = new TitaniumEntidades(Login.ConexaoStringTitanium);
            // First throws if no user has the given code.
            Usuario = titContext.sistema_usuario.First(p => p.codi_usuario == codigoUsuario);
            nomeUsuarioLabel.Content = Usuario.nome_usuario;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            senhaPasswordBox.Focus();
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The try/catch swallows any exception from the call, including the one thrown when no
            // handler is attached.
            try { SelecaoInvalida.Invoke(null, null); } catch { }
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
            var senha = senhaPasswordBox.Password.ToUpper().Trim();

            if (string.IsNullOrWhiteSpace(senha))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário preencher a senha.");
                senhaPasswordBox.Focus();
                return;
            }

            // With maximoTentativas 3, the first two wrong entries leave 2 and then 1; the third
            // reaches 0 and raises SelecaoInvalida. The window stays open, so each further wrong
            // entry raises the event again.
            if (senha != Usuario.senh_usuario)
            {
                TentativasRestantes--;
                if (TentativasRestantes <= 0)
                {
                    try { SelecaoInvalida.Invoke(null, null); } catch { }
                    return;
                }
                senhaPasswordBox.Focus();
                return;
            }

            SelecaoSucesso.Invoke(null, null);

            Close();
        }
    }
}
