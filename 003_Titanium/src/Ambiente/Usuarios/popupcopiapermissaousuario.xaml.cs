/*
 * Lets the user choose another user as the source for copying permissions. The combo box is filled
 * from UsuarioItem's list with the current user's entry removed. Confirming requires a selection.
 * It then stores the chosen code in CodigoUsuario, raises SelecaoSucesso and closes, so
 * subscribers read CodigoUsuario in their handler. Escape or Cancel closes without raising the
 * event or setting the code.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.Usuarios
{
    /// <summary>
    /// Interação lógica para PopupCopiaPermissaoUsuario.xam
    /// </summary>
    public partial class PopupCopiaPermissaoUsuario : Window
    {
        public event EventHandler SelecaoSucesso;
        public short CodigoUsuario { get; set; }

        public PopupCopiaPermissaoUsuario(short codigoUsuarioAtual)
        {
            InitializeComponent();
            var usuariosCbo = new UsuarioItem();
            // Removes the entry whose numeric key equals the current user's code, so that user
            // cannot be picked as the source.
            usuariosCbo.ListaItens.Remove(usuariosCbo.ListaItens.Find(p => p.chaveNumerica == codigoUsuarioAtual));
            usuarioComboBox.ItemsSource = usuariosCbo.ListaItens;
            usuarioComboBox.Focus();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            usuarioComboBox.Focus();
        }

        private void PopupDetalhe_OnActivated(object sender, EventArgs e)
        {
            Opacity = 1.0;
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
            // SelectedIndex is -1 while nothing is chosen.
            if (usuarioComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um usuário válido.",
                    CorFundo.CINZA);
                usuarioComboBox.Focus();
                return;
            }

            // The unboxing cast needs SelectedValue to be a boxed short; a value of any other type
            // throws here.
            CodigoUsuario = (short) usuarioComboBox.SelectedValue;

            SelecaoSucesso(null, null);
            Close();
        }
    }
}
