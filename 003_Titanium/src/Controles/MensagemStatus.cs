/*
 * Static helpers for status messages. Each call first closes the message window that
 * MensagemAlerta has open, then opens a new MensagemStatusWindow only when the text is not null or
 * empty.
 */
namespace Titanium.Controles
{
    public static class MensagemStatus
    {
        public static void ExibeStatus(string mensagem, CorFundo corFundoJanela)
        {
            MensagemAlerta.FechaJanelaMensagemAberta();
            // The close runs before this check, so an empty message clears the status.
            if (string.IsNullOrEmpty(mensagem)) return;

            new MensagemStatusWindow(mensagem, corFundoJanela).Show();
        }

        public static void LimpaMensagemStatus()
        {
            MensagemAlerta.FechaJanelaMensagemAberta();
        }
    }
}
