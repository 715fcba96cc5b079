/*
 * Hosts a search panel in a window that dims its owner. F9 or the confirm button sets Sucesso,
 * copies the panel's Filtro, raises PesquisaSucesso and hides the window. Escape or the cancel
 * button clears Sucesso and closes it. A one-second timer, started at construction, closes the
 * window if no user key is pressed.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using MouseKeyboardLibrary;

namespace Titanium.Controles
{
    /// <summary>
    ///     É o popup que mostra o painel de pesquisa ao usuário.
    /// </summary>
    public partial class PopupPesquisaComposta
    {
        public Func<object, bool> Filtro;

        /// <summary>
        ///     Contém o painel de pesquisa que será mostrado.
        /// </summary>
        public UIElement PainelPesquisaComposta;


        /// <summary>
        /// True only when the popup is built without an owner.
        /// </summary>
        public bool PrimeiroUso;
        public bool Sucesso;

        public PopupPesquisaComposta(Window owner, UIElement painelPesquisaComposta)
        {
            Owner = owner;
            PainelPesquisaComposta = painelPesquisaComposta;

            if (Owner != null)
            {
                Owner.Opacity = .7;
                Owner.OpacityMask = Brushes.Black;
            }
            else
                PrimeiroUso = true;

            InitializeComponent();
            camposPesquisaPanel.Children.Add(painelPesquisaComposta);

            // Marks that the next Tab seen in PreviewKeyDown comes from the simulation in Loaded,
            // not from the user.
            bool tabSimulado = false;
            Loaded += (b, c) =>
             {
                 tabSimulado = true;
                 // The simulated Tab moves keyboard focus forward one element once the window has
                 // loaded.
                 KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
                 KeyboardSimulator.KeyUp(System.Windows.Forms.Keys.Tab);
             };

            //Tempo de espera para ele fechar caso não selecione nenhum campo
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Start();
            Closed += (b, c) => timer.Stop();
            var ticks = 0;
            bool teclaPressionada = false;
            
            // Any key preview, other than the simulated Tab, turns off the idle close for the rest
            // of the window's life.
            PreviewKeyDown += ((b, c) =>
            {
                if (tabSimulado && c.Key == Key.Tab)
                {
                    tabSimulado = false;
                    return;
                }
                teclaPressionada = true;
            });

            timer.Tick += ((b, c) =>
            {
                // The sixth tick raises ticks to 6, so the seventh tick, about seven seconds after
                // construction, closes the window. Hide does not stop the timer, so a hidden
                // window is closed as well.
                if (ticks > 5 && teclaPressionada == false)
                {
                    Close();
                    return;
                }

                ticks++;
            });
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Sucesso = true;
            // The cast throws if the hosted panel does not implement IPesquisaComposta.
            Filtro = ((IPesquisaComposta) PainelPesquisaComposta).Filtro;
            // Subscribers get a null sender and null args, and they run after Sucesso and Filtro
            // are set, so they can read both.
            PesquisaSucesso?.Invoke(null, null);
            try
            {
                Hide();
            }
            catch
            { }
        }

        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                // Both keys reuse the button handlers with null arguments, which those handlers do
                // not read.
                cancelarButton_OnClick(null, null);
            }
            else if (e.Key == Key.F9)
            {
                confirmarButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Sucesso = false;
            Close();
        }

        public event EventHandler PesquisaSucesso;

        private void PesquisaComposta_OnClosing(object sender, CancelEventArgs e)
        {
            // Restores the owner's opacity. The OpacityMask set in the constructor is left in
            // place.
            if (Owner != null)
                Owner.Opacity = 1d;
        }
    }
}
