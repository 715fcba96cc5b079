/*
 * Builds a borderless, topmost orange alert window holding the message and an animated loader gif,
 * and passes the same message to the owner window's status. ExibeStatus keeps the owner, the alert
 * window and its label in static fields, so each call replaces those of the previous call. A
 * BackgroundWorker carries the message, and its completion handler writes it to the owner's
 * StatusAtual. Instances serve only as a source of TarefaAtualModificada, which fires on every
 * assignment to TarefaAtual.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Imaging;
using WpfAnimatedGif;
using System.Windows.Controls;
using Titanium.Controles;

namespace Titanium
{
    public class StatusProcessamento
    {
        /// <summary>
        /// Event handler para registrar a mudança na tarefa atual em Status.
        /// </summary>
        public event EventHandler TarefaAtualModificada;
        private string tarefaAtual;
        /// <summary>
        /// Armazena a tarefa atual em andamento no sistema.
        /// </summary>
        public string TarefaAtual
        {
            get { return tarefaAtual; }
            // Fires on every set, even when the value is unchanged; the null check skips raising
            // it when nothing is subscribed.
            set { tarefaAtual = value; if (TarefaAtualModificada != null) TarefaAtualModificada(this, EventArgs.Empty); }
        }

        /// <summary>
        /// The completion handler reads this after ExibeStatus returns, so it must still refer to a
        /// Principal when the worker finishes.
        /// </summary>
        public static Window Owner;
        static Window AlertaWindow;
        static Label AlertaLabel;
        /// <summary>
        /// Monta um alerta com mensagem e imagem de loading e repassa a mensagem ao status da tela principal
        /// </summary>
        /// <param name="owner">Tela de apresentação do alerta</param>
        /// <param name="mensagem">Mensagem a ser exibida</param>
        public static void ExibeStatus(Window owner, string mensagem)
        {
            var alertaContent = new Titanium.Controles.StackPanel { VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center };
            AlertaLabel = new Label { VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, Content = "Aguarde..." };
            var gifLoaderImage = new BitmapImage();
            gifLoaderImage.BeginInit();
            gifLoaderImage.UriSource = new Uri("pack://application:,,,/Titanium;component/Images/loader.gif", UriKind.RelativeOrAbsolute);
            gifLoaderImage.EndInit();
            var imageLoader = new Image { Height = 11, Width = 43, Stretch = System.Windows.Media.Stretch.None, VerticalAlignment = VerticalAlignment.Center, Source = gifLoaderImage };
            // ImageBehavior steps through the gif frames; setting Source alone would show a still
            // image.
            ImageBehavior.SetAnimatedSource(imageLoader, gifLoaderImage);
            alertaContent.Children.Add(AlertaLabel);
            alertaContent.Children.Add(imageLoader);
            // Because the startup location is Manual, Left 300 and Top 100 place the window at
            // that fixed screen position.
            AlertaWindow = new Window { Content = alertaContent, WindowStartupLocation = WindowStartupLocation.Manual, Left = 300, Top = 100, Height = 140, Width = 600, Topmost = true, Background = System.Windows.Media.Brushes.DarkOrange, Foreground = System.Windows.Media.Brushes.White, WindowStyle = WindowStyle.None, FontSize = 14, ShowInTaskbar = false, ResizeMode = ResizeMode.CanResizeWithGrip };
            Owner = owner;
            // A new instance per call, so handlers subscribed in DoWork do not accumulate across
            // calls.
            StatusProcessamento gerenciadorStatus = new StatusProcessamento();
            AlertaLabel.Content = mensagem;
            BackgroundWorker msgWorker = new BackgroundWorker { WorkerReportsProgress = true };
            msgWorker.DoWork +=
            new DoWorkEventHandler((o, args) =>
            {
                // DoWork only subscribes and returns, so the worker completes right after it
                // starts; progress is reported only if TarefaAtual on this instance is set.
                gerenciadorStatus.TarefaAtualModificada += new EventHandler((a, b) =>
                {
                    msgWorker.ReportProgress(0, gerenciadorStatus.TarefaAtual);
                });
            });
            msgWorker.ProgressChanged +=
            new ProgressChangedEventHandler((o, args) =>
            {
                // Assigning TarefaAtual raises TarefaAtualModificada again, which reaches the
                // handler that calls ReportProgress.
                gerenciadorStatus.TarefaAtual = mensagem;
            });
            // Raised on the thread that called RunWorkerAsync when that thread has a
            // synchronization context, as the WPF UI thread does, so the window can be updated
            // here directly.
            msgWorker.RunWorkerCompleted +=
            new RunWorkerCompletedEventHandler((o, args) =>
            {
                (Owner as Principal).StatusAtual = mensagem;
            });
            msgWorker.RunWorkerAsync();
        }

    }
}
