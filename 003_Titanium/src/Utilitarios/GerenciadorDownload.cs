using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Downloads a file over HTTP into the TMP folder, where GerenciadorAtualizacao looks for it,
    /// showing the progress. Closing the window cancels the download.
    /// </summary>
    public class GerenciadorDownload : Window
    {
        private readonly WebClient cliente = new WebClient();
        private readonly ProgressBar progressoBar = new ProgressBar { Height = 22, Width = 420, Margin = new Thickness(10) };
        private readonly Label situacaoLabel = new Label { Margin = new Thickness(10, 0, 10, 10) };

        /// <summary>
        /// "Sucesso" once the whole file is saved, otherwise "Erro: ..." or "Cancelado".
        /// </summary>
        public string Resultado { get; private set; } = "Cancelado";

        /// <param name="endereco">HTTP address of the file.</param>
        /// <param name="nomeArquivo">Name it gets in the TMP folder.</param>
        /// <param name="titulo">Window title.</param>
        public GerenciadorDownload(string endereco, string nomeArquivo, string titulo)
        {
            Title = titulo;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var painel = new System.Windows.Controls.StackPanel();
            painel.Children.Add(new Label { Content = nomeArquivo, FontWeight = FontWeights.Bold, Margin = new Thickness(10, 10, 10, 0) });
            painel.Children.Add(progressoBar);
            painel.Children.Add(situacaoLabel);
            Content = painel;

            var destino = Path.Combine(Environment.GetEnvironmentVariable("TMP") ?? Path.GetTempPath(), nomeArquivo);
            cliente.DownloadProgressChanged += (o, e) =>
            {
                progressoBar.Value = e.ProgressPercentage;
                situacaoLabel.Content = $"{e.BytesReceived / 1024:N0} de {e.TotalBytesToReceive / 1024:N0} KB";
            };
            cliente.DownloadFileCompleted += (o, e) =>
            {
                // A cancelled download was cancelled by the window closing.
                if (e.Cancelled) return;
                Resultado = e.Error != null ? "Erro: " + e.Error.Message : "Sucesso";
                Close();
            };
            Loaded += (o, e) => cliente.DownloadFileAsync(new Uri(endereco), destino);
            Closing += GerenciadorDownload_Closing;
        }

        private void GerenciadorDownload_Closing(object sender, CancelEventArgs e)
        {
            if (cliente.IsBusy)
                cliente.CancelAsync();
            cliente.Dispose();
        }
    }
}
