using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Action button of the lists and selection windows: a TitaniumButton (Titulo, Atalho) that
    /// the markup may also give plain Content, a colour and the Esc key.
    /// </summary>
    public class NavegacaoButton : TitaniumButton
    {
        private CorFundo herancaTema;

        /// <summary>
        /// Name of the row of buttons this one belongs to, as the markup gives it.
        /// </summary>
        public string GrupoBotoes { get; set; }

        /// <summary>
        /// Paints the button with a message colour, e.g. VERDE to confirm and VERMELHO to cancel.
        /// </summary>
        public CorFundo HerancaTema
        {
            get => herancaTema;
            set
            {
                herancaTema = value;
                Background = MensagemAlertaWindow.Fundo(value);
                Foreground = GerenciadorCores.ForegroundInversa(Background);
            }
        }

        /// <summary>
        /// Esc clicks the button; this is WPF's IsCancel.
        /// </summary>
        public bool ClickOnEsc
        {
            get => IsCancel;
            set => IsCancel = value;
        }
    }
}
