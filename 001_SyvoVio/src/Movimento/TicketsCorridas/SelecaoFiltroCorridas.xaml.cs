/*
 * A date-range dialog lets the user pick an initial and a final date and exposes a predicate over
 * ticket records of the logged-in company. The two dates live in static fields, so every instance
 * shares them and a reopened dialog keeps the last range. Confirming, by button or F9, parses both
 * text boxes into those statics, checks their order, raises SelecaoSucesso and hides the window.
 * Escape or cancel only hides it, with SelecionadoComSucesso false.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;

namespace SyvoVio.Movimento.TicketsCorridas
{
    /// <summary>
    /// Interação lógica para SelecaoFiltroCorridas.xam
    /// </summary>
    public partial class SelecaoFiltroCorridas : IPesquisaComposta, INotifyPropertyChanged
    {
        public SyvoVioEntidades Contexto;

        /// <summary>
        /// Static, so the range outlives each dialog instance and is what Filtro reads.
        /// </summary>
        public static DateTime DataInicialAtual;

        public static DateTime DataFinalAtual;

        /// <summary>
        /// Wraps the shared static and raises PropertyChanged so bindings on this window refresh.
        /// </summary>
        public DateTime DataInicial
        {
            get => DataInicialAtual;
            set
            {
                DataInicialAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataInicial"));
            }
        }

        public DateTime DataFinal
        {
            get => DataFinalAtual;
            set
            {
                DataFinalAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataFinal"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Keeps records of the registered company whose data_ticket lies in the inclusive range;
        /// with 01/03 to 31/03 typed without time, a ticket at 31/03 00:00 passes but one at 31/03
        /// 10:00 does not.
        /// </summary>
        public Func<object, bool> Filtro => p =>
        {
            return (p as syvovio_ticket_corrida).codi_empresa == Login.EmpresaRegistrada.codi_empresa && (p as syvovio_ticket_corrida).data_ticket >= DataInicial && (p as syvovio_ticket_corrida).data_ticket <= DataFinal;
        };

        public bool SelecionadoComSucesso { get; private set; }

        public SelecaoFiltroCorridas(SyvoVioEntidades contexto)
        {
            Contexto = contexto;
            Mouse.OverrideCursor = null;
            // DataContext is set before InitializeComponent, so XAML bindings resolve against this
            // instance.
            DataContext = this;
            InitializeComponent();
        }

        public event EventHandler SelecaoSucesso;

        #region Eventos da Janela

        #region Botões

        private void PopupPesquisaComposta_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }
            else if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SelecionadoComSucesso = false;
            // Hide keeps the window object alive, so it can be shown again.
            Hide();
        }
        #endregion

        private void PesquisaComposta_OnClosing(object sender, CancelEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
        }

        #endregion

        void confirmarButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // TryParse writes straight into the shared static, so a failed parse leaves it at
            // DateTime.MinValue.
            if (!DateTime.TryParse(dataInicialTextBox.Text, out DataInicialAtual))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data Inicial informada é inválida.", CorFundo.VERMELHO);

                dataInicialTextBox.Focus();

                return;
            }

            if (!DateTime.TryParse(dataFinalTextBox.Text, out DataFinalAtual))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data Final informada é inválida.", CorFundo.VERMELHO);
                
                dataFinalTextBox.Focus();
                
                return;
            }

            // Equal dates pass this check.
            if (DataInicialAtual > DataFinalAtual)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data Final deve ser MAIOR que a DATA INICIAL.", CorFundo.VERMELHO);
                
                dataFinalTextBox.Focus();
                
                return;
            }

            SelecionadoComSucesso = true;

            // SelecionadoComSucesso is already true when handlers run.
            SelecaoSucesso(null, null);

            Hide();
        }

        /// <summary>
        /// Each activation puts the cursor back on the first date field.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            dataInicialTextBox.Focus();
        }
    }
}
