/*
 * Date-range filter dialog for freight letters. The typed dates are stored in static fields, so
 * the chosen range is shared by all instances and stays in place between openings. Confirming
 * parses both text boxes, checks that the start is not after the end, sets SelecionadoComSucesso
 * and raises SelecaoSucesso before hiding. Subscribers then apply Filtro, which tests each
 * geral_carta_frete against the stored range.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Movimento.CartaFrete
{
    /// <summary>
    ///     Interaction logic for SelecaoFiltroCartaFrete.xaml
    /// </summary>
    public partial class SelecaoFiltroCartaFrete : Window, INotifyPropertyChanged, IPesquisaComposta
    {
        /// <summary>
        /// These are static, so every instance of the dialog reads and writes the same range.
        /// </summary>
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;


        public SelecaoFiltroCartaFrete()
        {
            DataContext = this;
            InitializeComponent();
            dataInicialTextBox.Focus();
        }



        /// <summary>
        /// The DataInicial and DataFinal properties wrap the static fields and raise
        /// PropertyChanged on set.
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
        /// The range is inclusive at both ends. A letter with a null data_carta_frete returns
        /// false, because lifted comparisons with null are false.
        /// </summary>
        public Func<object, bool> Filtro => p =>
        {
            var carta = p as geral_carta_frete;

            if (carta.data_carta_frete >= DataInicial &&
                carta.data_carta_frete <= DataFinal)
            {
                return true;
            }

            return false;
        };

        public bool SelecionadoComSucesso { get; private set; }


        public event EventHandler SelecaoSucesso;

        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }

            if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Clears the success flag and hides the dialog without raising SelecaoSucesso.
        /// </summary>
        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = false;
            Hide();
        }

        /// <summary>
        /// Restores full opacity on the owner window when the dialog closes.
        /// </summary>
        private void PesquisaComposta_OnClosing(object sender, CancelEventArgs e)
        {
            if (Owner != null)
            {
                Owner.Opacity = 1.0;
            }
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // TryParse writes straight into the static field, which bypasses the property setters,
            // so no PropertyChanged is raised. On failure the field is set to DateTime.MinValue.
            if (!DateTime.TryParse(dataInicialTextBox.Text, out DataInicialAtual))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data Inicial informada é inválida.",
                    CorFundo.CINZA);
                dataInicialTextBox.Focus();
                return;
            }

            if (!DateTime.TryParse(dataFinalTextBox.Text, out DataFinalAtual))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data Final informada é inválida.",
                    CorFundo.CINZA);
                dataFinalTextBox.Focus();
                return;
            }

            // Equal start and end dates pass this check, so a single day is a valid range.
            if (DataInicialAtual > DataFinalAtual)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data Final deve ser MAIOR que a DATA INICIAL.",
                    CorFundo.CINZA);
                dataFinalTextBox.Focus();
                return;
            }

            // The flag is set and the event raised before Hide, so handlers can read
            // SelecionadoComSucesso and the stored dates.
            SelecionadoComSucesso = true;
            SelecaoSucesso(null, null);
            Hide();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            dataInicialTextBox.Focus();
        }
    }
}
