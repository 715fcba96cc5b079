/*
 * Shows a dialog with two choices. The yes button shuts down the whole application, while the
 * close button or Escape only closes this window. Focus starts on the close button.
 */
using System.Windows;
using System.Windows.Input;



namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para AcessosMessageBox.xaml
    /// </summary>
    public partial class AcessosMessageBox
    {
        public AcessosMessageBox()
        {
            InitializeComponent();
        }

        private void simButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Shutdown ends the whole application, not just this dialog.
            Application.Current.Shutdown();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            fecharButton.Focus();
         }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                fecharButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void fecharButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

    }
}
