/*
 * A modal window for choosing a product and a recurrence type, which raises SelecaoSucesso when
 * the user confirms. While the window is open, its owner is dimmed to 0.8 opacity; closing
 * restores full opacity. On load the window centres horizontally on the primary screen and places
 * its top at 10% of the screen height. Changing the recurrence type shows the month field only for
 * the second option.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Cadastro.Relacionamentos
{
    public partial class SelecaoRecorrenciaItem : Window, INotifyPropertyChanged
    {
        public TitaniumEntidades Contexto;
        public bool EstaIncluindoSoftware;
        public event EventHandler SelecaoSucesso;

        public event PropertyChangedEventHandler PropertyChanged;

        public SelecaoRecorrenciaItem(TitaniumEntidades contexto)
        {
            this.InitializeComponent();
            // Focus goes to the product combo on each activation.
            this.Activated += (sender, args) =>
            {
                produtoCombobox.Focus();
            };
            Contexto = contexto;
        }

        private void ConfirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The event carries no data; subscribers read what they need from the window
            // themselves.
            SelecaoSucesso(null, null);
            Close();
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                CancelarButton_OnClick(null, null);
            }
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                // F9 confirms only while the confirm button is visible, so hiding the button also
                // disables the shortcut.
                if (confirmarButton.Visibility == Visibility.Visible)
                {
                    ConfirmarButton_OnClick(null, null);
                }
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (Owner != null)
            {
                Owner.Opacity = 0.8;
            }
            var width = SystemParameters.PrimaryScreenWidth;
            var height = SystemParameters.PrimaryScreenHeight;

            // For example, on a 1920×1080 screen with an 800-wide window, Left = 960 − 400 = 560
            // and Top = 108.
            Left = width / 2 - this.Width / 2;
            Top = height * 0.1;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                Owner.Opacity = 1;
            }
        }

        private void ProdutoCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while the XAML is still loading, before the named controls
            // are assigned, so nulls are ignored here.
            if (produtoCombobox == null || produtoCombobox.SelectedValue == null) { return; }
            // Every product change resets the recurring value to "0,00".
            valorRecorrenteTextBox.Text = "0,00";
        }

        private void tipoRecorrencia_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tipoRecorrenciaComboBox == null || tipoRecorrenciaComboBox.SelectedIndex < 0) { return; }

            // The day field is always shown and the month field starts hidden. Hidden keeps the
            // month field's layout space, so the window does not resize between options.
            dataMesRecorrenciaStackPanel.Visibility = Visibility.Hidden;
            dataDiaRecorrenciaStackPanel.Visibility = Visibility.Visible;
            
            switch (tipoRecorrenciaComboBox.SelectedIndex)
            {
                case 0: break;
                // Only index 1 adds the month field; index 0 and any other index leave just the
                // day field.
                case 1: dataMesRecorrenciaStackPanel.Visibility = Visibility.Visible; break;
            }
        }
    }
}
