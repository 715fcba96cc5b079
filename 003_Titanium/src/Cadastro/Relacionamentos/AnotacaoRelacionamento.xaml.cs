/*
 * A modal window that asks for a free-text annotation and accepts it only when it has at least 15
 * characters. On success it raises SelecaoSucesso and closes; otherwise it shows a red alert and
 * keeps the window open. F9 and Esc act as keyboard shortcuts for the confirm and cancel buttons.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Cadastro.Relacionamentos
{
    public partial class SelecaoAnotacaoRelacionamento : Window
    {
        public event EventHandler SelecaoSucesso;

        public SelecaoAnotacaoRelacionamento()
        {
            InitializeComponent();
            // Focus starts in the text box so the user can type straight away.
            anotacaoTextBox.Focus();
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The empty case gets its own message before the length rule; a 10-character text
            // skips this check and is stopped by the next one.
            if (anotacaoTextBox.Text.Length == 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", é necessário preencher a Anotação.", CorFundo.VERMELHO);
                anotacaoTextBox.Focus();
                return;
            }

            if (anotacaoTextBox.Text.Length < 15)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", a Anotação deve possuir pelo menos 15 caracteres.", CorFundo.VERMELHO);
                anotacaoTextBox.Focus();
                return;
            }

            // The window passes no data with the event; it only signals that validation passed,
            // and closing follows.
            SelecaoSucesso(null, null);
            Close();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// PreviewKeyDown sees keys before the focused text box does, and Handled stops them from
        /// going further.
        /// </summary>
        private void SelecaoInformacoesAdicionais_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                confirmarButton_OnClick(null, null);
            }
        }
    }
}
