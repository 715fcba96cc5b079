using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Titanium.Utilitarios {
    public class GerenciadorTarefas {
        #region GESTÃO DE TAREFAS

        /// <summary>
        /// Returns empty when the shared folder has no reprocessing marker file. Otherwise it
        /// builds a message from the file's first line.
        /// </summary>
        public static string ReprocessamentoEstoqueAlmoxarifado() {
            // Pegar mensagem que indica se está em reprocessamento
            string caminhoEmProcesso = Path.Combine(Path.Combine(Login.PastaArquivosComunsValrazo, "Atualizacao"), "Almox_em_processo.log");

            if (!File.Exists(caminhoEmProcesso)) {
                return "";
            }
            //Obter Mensagem e Estação que está reprocessando para exibir no Modal
            StreamReader sr = new StreamReader(caminhoEmProcesso);
            string linha = sr.ReadLine();
            string msgEmProcesso = linha;
            string estacaoModalPendencia = Login.PontoDeAcesso.nome_ponto_de_acesso;

            // A line "message|station" names the station doing the work. Without '|', the whole
            // line is the message and the local station name is used. An empty file makes ReadLine
            // return null, which leaves the message empty.
            if (linha != null && linha.Contains("|")) {
                msgEmProcesso = linha.Split('|')[0];
                estacaoModalPendencia = linha.Split('|')[1];
            }
            sr.Close();
            return "Estoque em Reprocessamento " + msgEmProcesso + " na Estação " + estacaoModalPendencia;
        }
        /// <summary>
        /// Same rules as the method above, for the Defen_em_processo.log marker.
        /// </summary>
        public static string ReprocessamentoEstoqueDefensivoFertilizante() {
            // Pegar mensagem que indica se está em reprocessamento
            string caminhoEmProcesso = Path.Combine(Path.Combine(Login.PastaArquivosComunsValrazo, "Atualizacao"), "Defen_em_processo.log");

            if (!File.Exists(caminhoEmProcesso)) {
                return "";
            }
            //Obter Mensagem e Estação que está reprocessando para exibir no Modal
            StreamReader sr = new StreamReader(caminhoEmProcesso);
            string linha = sr.ReadLine();
            string msgEmProcesso = linha;
            string estacaoModalPendencia = Login.PontoDeAcesso.nome_ponto_de_acesso;

            if (linha != null && linha.Contains("|")) {
                msgEmProcesso = linha.Split('|')[0];
                estacaoModalPendencia = linha.Split('|')[1];
            }
            sr.Close();
            return "Estoque em Reprocessamento " + msgEmProcesso + " na Estação " + estacaoModalPendencia;
        }

        #endregion

    }
}
