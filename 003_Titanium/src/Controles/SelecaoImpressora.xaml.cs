/*
 * Printer picker that lists every installed printer and selects the first one. On double-click or
 * Enter it stores the chosen name in ImpressoraSelecionada, raises SelecaoSucesso and closes.
 * Escape and the exit button close without raising the event.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para SelecaoImpressora.xaml
    /// </summary>
    public partial class SelecaoImpressora
    {
        public List<string> ImpressorasInstaladas;
        public string ImpressoraSelecionada = "";

        public event EventHandler SelecaoSucesso;

        public SelecaoImpressora()
        {
            InitializeComponent();

            ImpressorasInstaladas = new List<string>();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                ImpressorasInstaladas.Add(printer);
            }
            impressorasListBox.ItemsSource = ImpressorasInstaladas;
        }
        /// <summary>
        /// Also runs on every activation, so focus and selection go back to the first printer. The
        /// container lookup may return null, for example with no printers, and then no item gets
        /// focus.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            impressorasListBox.Focus();
            impressorasListBox.SelectedIndex = 0;
            (impressorasListBox.ItemContainerGenerator.ContainerFromItem(impressorasListBox.SelectedValue) as ListBoxItem)?.Focus();
        }

        private void SelecaoImpressora_OnActivated(object sender, EventArgs e)
        {
            Window_Loaded(null, null);
        }

        private void SelecaoImpressora_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
            else if (e.Key == Key.Return)
            {
                e.Handled = true;
                impressorasListBox_OnMouseDoubleClick(null, null);
            }
        }

        /// <summary>
        /// Does nothing when no item is selected. ImpressoraSelecionada is set before
        /// SelecaoSucesso is raised, so subscribers can read it.
        /// </summary>
        private void impressorasListBox_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (impressorasListBox.SelectedItem == null)
            {
                return;
            }
            ImpressoraSelecionada = impressorasListBox.SelectedItem.ToString();
            SelecaoSucesso(null, null);
            Close();
        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
