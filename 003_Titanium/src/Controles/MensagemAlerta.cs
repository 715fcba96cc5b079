using System.Linq;
using System.Windows;

namespace Titanium.Controles
{
    /// <summary>
    /// Background of the message windows. AVISOAMARELO, ERRO, SUCESSO and VERDEESCURO come from
    /// the module screens; the rest are Titanium's own.
    /// </summary>
    public enum CorFundo
    {
        VERMELHO, CINZA, ROXO, LARANJA, AMARELO, VERDE, AZUL, CINZACLARO, BORDO,
        AVISOAMARELO, ERRO, SUCESSO, VERDEESCURO
    }

    public enum BotoesVisiveis
    {
        SIM_NAO, VISUALIZAR_IMPRIMIR, CONTINUAR_CANCELAR
    }

    public enum BotaoSelecao
    {
        SIM, NAO, VISUALIZAR, IMPRIMIR, CONTINUAR, CANCELAR,
        /// <summary>The second button of SIM_NAO, as the module screens name it.</summary>
        SEGUNDO = NAO
    }

    /// <summary>
    /// Modal messages. Also string extensions, so "texto".Exibe(cor) works as well.
    /// </summary>
    public static class MensagemAlerta
    {
        /// <summary>
        /// Shows the message until the user closes it or, with segundos above zero, for that many
        /// seconds.
        /// </summary>
        public static void Exibe(this string mensagem, CorFundo tipo = CorFundo.CINZA, int segundos = 0)
        {
            new MensagemAlertaWindow(mensagem, tipo, null, segundos).ShowDialog();
        }

        /// <summary>
        /// Returns the button pressed. Esc, closing the window or the time running out give the
        /// second button (NAO, IMPRIMIR or CANCELAR).
        /// </summary>
        public static BotaoSelecao Pergunta(this string mensagem, CorFundo tipo = CorFundo.CINZA, BotoesVisiveis botoes = BotoesVisiveis.SIM_NAO, int segundos = 0)
        {
            var janela = new MensagemAlertaWindow(mensagem, tipo, botoes, segundos);
            janela.ShowDialog();
            return janela.Selecao;
        }

        /// <param name="item">What is deleted, with its article: "o item selecionado".</param>
        public static bool ConfirmaExclusao(string item)
        {
            return Pergunta("Deseja mesmo EXCLUIR " + item.Trim() + " ?", CorFundo.VERMELHO) == BotaoSelecao.SIM;
        }

        /// <summary>
        /// Closes the status window of MensagemStatus and any alert left open.
        /// </summary>
        public static void FechaJanelaMensagemAberta()
        {
            foreach (var janela in Application.Current.Windows.Cast<Window>()
                         .Where(p => p is MensagemStatusWindow || p is MensagemAlertaWindow).ToList())
                janela.Close();
        }
    }
}
