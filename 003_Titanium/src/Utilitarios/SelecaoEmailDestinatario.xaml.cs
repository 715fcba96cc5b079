/*
 * Dialog that shows an e-mail address prefilled for editing. Confirming copies the text into
 * EmailDestinatario and closes the window; cancelling closes it and leaves the field null, which
 * lets a caller tell the two outcomes apart.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Titanium.Utilitarios {
    /// <summary>
    /// Interaction logic for SelecaoEmailDestinatario.xaml
    /// </summary>
    public partial class SelecaoEmailDestinatario : Window {
        public string EmailDestinatario;

        public SelecaoEmailDestinatario(string emailDestinatario) {
            InitializeComponent();
            emailDestinatarioTextBox.Text = emailDestinatario;
        }
        private void cancelarButton_OnClick(object sender, RoutedEventArgs e) {
            Close();
        }
        private void confirmaButton_OnClick(object sender, RoutedEventArgs e) {
            EmailDestinatario = emailDestinatarioTextBox.Text;
            Close();
        }


        private void Window_Activated(object sender, EventArgs e) {
            emailDestinatarioTextBox.Focus();
        }

        /// <summary>
        /// Escape cancels and F9 confirms anywhere in the window. Both are marked handled, so the
        /// focused control does not also receive the key.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Escape) {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
            if (e.Key == Key.F9) {
                e.Handled = true;
                confirmaButton_OnClick(null, null);
            }
        }
    }
}
