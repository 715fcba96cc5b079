/*
 * Dialog that lets the user pick one boleto from a list of (BoletoInfo, date) pairs and choose a
 * target folder. On confirmation it records the selection and a full destination path in its
 * properties and raises SelecaoSucesso, leaving any download to the handler. Escape cancels and F9
 * confirms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using static Titanium.Utilitarios.GerenciadorHttp;
using DialogResult = System.Windows.Forms.DialogResult;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;

namespace Titanium.Cadastro.Relacionamentos
{

    public partial class SelecaoBoletoDownload : Window
    {
        private readonly List<Tuple<BoletoInfo, DateTime>> _itens;

        public event EventHandler SelecaoSucesso;
        public Tuple<BoletoInfo, DateTime> BoletoSelecionado { get; private set; }
        public string ArquivoBoletoPdf { get; set; }

        public SelecaoBoletoDownload(List<Tuple<BoletoInfo, DateTime>> listaBoletos)
        {
            InitializeComponent();

            // A null list becomes empty, which leaves the combo box with no selection (-1);
            // otherwise the first boleto is preselected.
            _itens = listaBoletos ?? new List<Tuple<BoletoInfo, DateTime>>();

            boletosDisponiveisComboBox.ItemsSource = _itens;
            // Each entry shows the arquivo field of the tuple's BoletoInfo.
            boletosDisponiveisComboBox.DisplayMemberPath = "Item1.arquivo";
            boletosDisponiveisComboBox.SelectedIndex = _itens.Count > 0 ? 0 : -1;
        }

        private void downloadButton_OnClick(object sender, RoutedEventArgs e)
        {
            // BoletoSelecionado is overwritten even when nothing is selected, leaving it null.
            BoletoSelecionado = (Tuple<BoletoInfo, DateTime>) boletosDisponiveisComboBox.SelectedItem;
            if (BoletoSelecionado == null)
            {
                return;
            }
            var defaultFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");

            using (var folderDialog = new FolderBrowserDialog())
            {
                folderDialog.Description = "Selecione a pasta para salvar o boleto";
                folderDialog.ShowNewFolderButton = true;
                folderDialog.SelectedPath = defaultFolder;

                DialogResult result = folderDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // Only the file-name part of arquivo is kept. For example, "x/boleto.pdf" with
                    // folder D:\Docs gives D:\Docs\boleto.pdf.
                    ArquivoBoletoPdf = Path.Combine(folderDialog.SelectedPath, Path.GetFileName(BoletoSelecionado.Item1.arquivo));
                    // Handlers run before DialogResult is set and the window closes, so they can
                    // still read ArquivoBoletoPdf and BoletoSelecionado.
                    SelecaoSucesso.Invoke(null, null);
                    DialogResult = true;
                    Close();
                }
            }
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false to the caller.
            Close();
        }

        /// <summary>
        /// As a preview handler it sees keys before the focused control does, and Handled keeps the
        /// key from reaching that control.
        /// </summary>
        private void SelecaoNotaFiscalDownload_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                this.cancelarButton_OnClick(null,null);
            }

            if (e.Key == Key.F9)
            {
                e.Handled = true;
                this.downloadButton_OnClick(null, null);
            }


        }

        private void SelecaoBoletoDownload_OnActivated(object sender, EventArgs e)
        {
            this.boletosDisponiveisComboBox.Focus();
        }
    }
}
