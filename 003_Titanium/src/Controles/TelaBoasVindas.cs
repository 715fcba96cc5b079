/*
 * Full-screen greeting window that shows the Natal or Ano Novo image, chosen by the aviso text,
 * and closes itself after a countdown. A System.Timers.Timer ticks every second on a pool thread.
 * Each tick marshals to the UI thread through Dispatcher.Invoke, updates the close button's title
 * and closes the window once the counter reaches zero. Esc, Enter, X or the button close it early.
 */
namespace Titanium.Controles
{
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using SystemInformation = System.Windows.Forms.SystemInformation;

    public partial class TelaBoasVindas : Window
    {
        /// <summary>
        /// Counts down from 3: at one tick per second the button shows Fechar(3), Fechar(2) and
        /// Fechar(1), and the fourth tick closes the window about four seconds after it opens.
        /// </summary>
        private int contador = 3;
        public Timer TimerShowTela;

        public TelaBoasVindas(string aviso)
        {
            InitializeComponent();
            Width = SystemInformation.VirtualScreen.Width;
            Height = SystemInformation.VirtualScreen.Height;
            // Any other aviso value leaves both images with the size and visibility set in the
            // XAML.
            if (aviso.Equals("NATAL"))
            {
                imagemNatal.Width = SystemInformation.VirtualScreen.Width;
                imagemNatal.Height = SystemInformation.VirtualScreen.Height - 100;
                imagemNatal.Visibility = Visibility.Visible;
                imagemAnoNovo.Visibility = Visibility.Hidden;
            }
            else if (aviso.Equals("ANONOVO"))
            {
                imagemAnoNovo.Width = SystemInformation.VirtualScreen.Width;
                imagemAnoNovo.Height = SystemInformation.VirtualScreen.Height - 100;
                imagemNatal.Visibility = Visibility.Hidden;
                imagemAnoNovo.Visibility = Visibility.Visible;
            }

            TimerShowTela = new Timer {Interval = 1000};
            TimerShowTela.Elapsed += t_Elapsed;
            TimerShowTela.Start();
            fecharB_Button.Focus();
        }

        private void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            Dispatcher.Invoke(() =>
            {
                if (contador > 0)
                {
                    fecharB_Button.Titulo ="Fechar(" +  contador + ")";
                    contador--;
                }
                else
                    buttonFechar_Click(null, null);
            });
        }

        private void buttonFechar_Click(object sender, RoutedEventArgs e)
        {
            // The timer is released before the window closes so that no new ticks are scheduled
            // against it.
            TimerShowTela.Close();
            Close();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape || e.Key == Key.Return|| e.Key == Key.X)
            {
                buttonFechar_Click(null, null);
            }
        }
    }
}
