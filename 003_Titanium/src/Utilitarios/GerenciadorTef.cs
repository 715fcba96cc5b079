/*
 * Runs a file-based card and PIX payment exchange with a pinpad service. A sale request is written
 * as tagged lines to a request file, the code polls until a response file appears, and
 * ConfirmaTransacaoTefElgin then reads that response, answers with a CNF request and keeps a copy
 * named after the NSU. Those NSU copies are searched later to recognise sales that were already
 * approved and to print receipts. The fixed paths and the static NSU, card brand and authorisation
 * fields are shared state; callers read the fields after confirmation.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using Titanium.Controles;
using Titanium.Utilitarios.Impressoras;
using Titanium.Utilitarios.Tef;

namespace Titanium.Utilitarios {
    public class GerenciadorTef {
        #region GESTÃO PINPAD ELGIN

        /// <summary>
        /// Only read here: the previous sale sequence comes from the first line of this file.
        /// </summary>
        public static string PathArqSeqVenda = @"C:\Elgin\TEFPassivo\SeqVenda.log";
        /// <summary>
        /// The pinpad service picks up requests from this file; sales and confirmations both
        /// overwrite it, and it is deleted after each wait for a response.
        /// </summary>
        public static string PathArqRequisicao = @"C:\Cliente\Req\IntPos.001";
        /// <summary>
        /// The wait loop in GravaReqVendaElgin treats the mere presence of this file as a finished
        /// exchange, so any stale copy must be removed before a new request is written.
        /// </summary>
        public static string PathArqResposta = @"C:\Cliente\Resp\IntPos.001";

        /// <summary>
        /// Only ConfirmaTransacaoTefElgin sets these three fields. It clears them before parsing
        /// when a response file exists; when none exists, they keep their previous values.
        /// </summary>
        public static string NsuRetorno = "";
        public static string BandeiraCartao = "";
        public static string NumeroAutorizacao = "";

        /// <summary>
        /// Verificar se existe arquivo de resposta do PinPad eguarda seu retorno por até 180 segundos.
        /// </summary>
        /// <returns>NSU da Ultima Venda</returns>
        public static string ObterNsuUltimaVenda() {
            // This is returned unchanged when no response file appears in the polling window, or
            // when the file has no line tagged 012-000.
            string nsu = "???";

            // Each pass sleeps one second, so the wait lasts about 180 seconds. The loop stops as
            // soon as the file exists, whether or not the tag is found in it.
            for (short minutos = 180; minutos > 0; minutos--) {
                if (File.Exists(PathArqResposta)) {
                    using (var sr = new StreamReader(PathArqResposta, Encoding.Default, true)) {
                        string linha = sr.ReadLine();
                        while (linha != null) {
                            if (linha.Contains("012-000 =")) {
                                // For example, the line '012-000 = 1234' gives '001234'.
                                nsu = linha.Replace("012-000 =", "").Trim().PadLeft(6, '0');
                                break;
                            }
                            linha = sr.ReadLine();
                        }
                        sr.Close();
                    }
                    break;
                }
                Thread.Sleep(1000);
            }

            return nsu;
        }


        /// <summary>
        /// Obter a Proxima Sequencia para identificar as Vendas no arquivo SeqVenda.log 
        /// </summary>
        /// <returns>Proximo NSU</returns>
        public static string ObterProximaVenda() {
            // This stays 0 when the file is missing, empty or not a number, so that case yields
            // sequence 1.
            short seqVenda = 0;
            if (File.Exists(PathArqSeqVenda)) {
                using (var sr = new StreamReader(PathArqSeqVenda, Encoding.Default, true)) {
                    short.TryParse(sr.ReadLine(), out seqVenda);
                    sr.Close();
                }
            }
            // For example, a file whose first line is 41 yields 42. The incremented value is not
            // written back to the file here.
            seqVenda++;
            return seqVenda.ToString();
        }

        /// <summary>
        /// Eviar Requisição com os dados da venda para o PinPad
        /// </summary>
        /// <returns>TRUE se não ocorrer erro</returns>
        public static bool GravaReqVendaElgin(string seqVenda, decimal valorVenda, TipoVendaTef tipoVendaTef, int parcelas = 1) {
            // Certificar que a sequencia está nos arquivos resposta, nesse caso a venda foi confirmada e não é necessário consultar novamente o pinpad
            string seqRetorno = "";
            string retValVenda = "";
            decimal vel = 100;
            // The amount is compared in cents, as the response stores it. 12.34 becomes 1234, and
            // any fraction of a cent is truncated, so 12.345 also gives 1234.
            string attValVenda = ((int)(valorVenda * vel)).ToString(CultureInfo.InvariantCulture);
            // If the current response file already carries this sequence and amount, the sale was
            // approved earlier and true is returned without contacting the pinpad again.
            if (File.Exists(PathArqResposta) && File.Exists(PathArqResposta)) {
                ExtrairDadosVenda(PathArqResposta, out seqRetorno, out retValVenda);
                if (seqRetorno == seqVenda && retValVenda == attValVenda) {
                    return true;
                }
            }

            // Pesquisar o arquivo no diretório de arquivos de resposta, ordenando pela data de criação
            string pastaArquivos = @"C:\Cliente\Resp";
            // Only NSU copies written in the last 180 minutes are searched, newest first, so an
            // older sale with the same sequence and amount is not matched.
            var limite = DateTime.Now.AddMinutes(-180);
            var diretorio = new DirectoryInfo(pastaArquivos);

            // pegar os arquivos que possuam data de alteração dentro do limite acima.
            var arquivos = diretorio.EnumerateFiles("*.NSU", SearchOption.TopDirectoryOnly).Where((f) => f.LastWriteTime >= limite)
                // Modificar arquivos encontrados em ordem de data decrescente 
                .OrderByDescending((f) => f.LastWriteTime)
                // retornar resultados como o caminho localizado em string
                .Select((f) => f.FullName);

            foreach (string arquivo in arquivos) {
                if (File.Exists(arquivo)) {
                    ExtrairDadosVenda(arquivo, out seqRetorno, out retValVenda);
                    if (seqRetorno == seqVenda && retValVenda == attValVenda) {
                        // A match is copied over the response file, so the next read of the
                        // response file sees this sale's data.
                        GerenciadorArquivos.CopiarArquivo(arquivo, PathArqResposta, true);
                        return true;
                    }
                }
            }

            // The old response must be gone before the request is written, because the wait below
            // ends as soon as any response file exists. If DeletarArquivo reports false, the sale
            // is abandoned.
            if (!GerenciadorArquivos.DeletarArquivo(PathArqResposta)) {
                return false;
            }

            string conteudoArqRequisicao = "";
            // Example for a 3-installment card sale of 150.00: 000-000 = CRT, 001-000 = the
            // sequence, 003-000 = 15000, 004-000 = 0, 011-000 = the numeric TipoVendaTef value,
            // 018-000 = 3, then 999-999 = 0. PIX requests omit 011-000 and 018-000.
            conteudoArqRequisicao = "000-000 = " + (tipoVendaTef == TipoVendaTef.PixAVista ? "PIX" : "CRT") + "\n";
            conteudoArqRequisicao += "001-000 = " + seqVenda + "\n";
            conteudoArqRequisicao += "003-000 = " + (int)(valorVenda * 100) + "\n";
            conteudoArqRequisicao += "004-000 = 0\n";
            if (tipoVendaTef != TipoVendaTef.PixAVista) {
                conteudoArqRequisicao += "011-000 = " + (short)tipoVendaTef + "\n";
            }

            if (tipoVendaTef == TipoVendaTef.CreditoParceladoCartao || tipoVendaTef == TipoVendaTef.CreditoParceladoLoja) {
                conteudoArqRequisicao += "018-000 = " + parcelas + "\n";
            }
            conteudoArqRequisicao += "999-999 = 0";
            GerenciadorArquivos.GravarArquivoTxt(conteudoArqRequisicao, PathArqRequisicao);

            int segundos = 1;
            // The timeout is 90 seconds, or 136 for PIX. Counting starts at 1, so there are at
            // most 89 or 135 one-second sleeps.
            int tempoEmSegundos = 90 + (tipoVendaTef == TipoVendaTef.PixAVista ? 46 : 0);

            MensagemStatus.ExibeStatus("Conectando PinPad...", CorFundo.CINZA);
            while (!File.Exists(PathArqResposta) && segundos < tempoEmSegundos) {
                Thread.Sleep(1000);
                segundos++;
                // After ten seconds, each pass asks the operator whether to keep waiting while the
                // request file is still there, and shows the seconds left: 79 at the eleventh
                // second of a card sale. Choosing cancel returns false at once.
                if (segundos > 10) {
                    if (File.Exists(PathArqRequisicao)) {
                        if (MensagemAlerta.Pergunta("Aguardando PinPad..." + (tempoEmSegundos - segundos), CorFundo.CINZA, BotoesVisiveis.CONTINUAR_CANCELAR) == BotaoSelecao.CANCELAR) {
                            return false;
                        }
                    }
                }
            }

            // Apagar requisição pois se ela permanecer pode acarretar em mensagens indesejadas em vendas futuras 
            GerenciadorArquivos.DeletarArquivo(PathArqRequisicao);

            MensagemStatus.LimpaMensagemStatus();
            // True only means that a response file appeared; its contents are not checked here.
            return File.Exists(PathArqResposta);
        }

        /// <summary>
        /// Ler o Arquivo de Resposta do PinPad com o resultado da transação.
        /// </summary>
        public static void ExtrairDadosVenda(string pathArquivoResp, out string seqVenda, out string valor) {
            // Both outputs stay empty when their tags are missing. Reading stops at the first line
            // that completes both values.
            seqVenda = "";
            valor = "";

            foreach (string linha in File.ReadLines(pathArquivoResp, Encoding.Default)) {
                // Values are kept as text, so GravaReqVendaElgin compares the amount in cents
                // exactly as written, for example '1234'.
                if (linha.Contains("001-000 =")) {
                    seqVenda = linha.Replace("001-000 =", "").Trim();
                } else if (linha.Contains("003-000 =")) {
                    valor = linha.Replace("003-000 =", "").Trim();
                }
                if (!string.IsNullOrEmpty(seqVenda) && !string.IsNullOrEmpty(valor)) {
                    return;
                }
            }
        }

        /// <summary>
        /// Reads the response file, fills the shared NSU, brand and authorisation fields, and
        /// answers the pinpad with a CNF confirmation request.
        /// </summary>
        public static void ConfirmaTransacaoTefElgin() {
            // Without a response file, nothing is cleared and nothing is confirmed.
            if (!File.Exists(PathArqResposta)) {
                return;
            }

            BandeiraCartao = NumeroAutorizacao = NsuRetorno = "";
            StringBuilder sbConfirmaTransacao = new StringBuilder();
            string seqConfirmar = "";
            string nsuSitef = "";

            using (var sr = new StreamReader(PathArqResposta, Encoding.Default, true)) {
                string linhaRetorno = sr.ReadLine();
                while (linhaRetorno != null) {

                    if (linhaRetorno.Contains("001-000 =")) {
                        seqConfirmar = linhaRetorno.Replace("001-000 =", "").Trim();

                    } else if (linhaRetorno.Contains("010-002 =")) {
                        // The brand is upper-cased, and a few labels are mapped to one name; for
                        // example, the credit and debit variants of one label both end up as the
                        // same label.
                        BandeiraCartao = linhaRetorno.Replace("010-002 =", "").Trim().ToUpper();
                        if (BandeiraCartao == "MAESTRO") {
                            BandeiraCartao = "MASTERCARD";
                        } else if (BandeiraCartao == "ELECTRON") {
                            BandeiraCartao = "VISA";
                        } else if (BandeiraCartao == "ELO CREDITO" || BandeiraCartao == "ELO DEBITO") {
                            BandeiraCartao = "ELO";
                        }
                    } else if (linhaRetorno.Contains("012-000 =")) {
                        NsuRetorno = linhaRetorno.Replace("012-000 =", "").Trim().PadLeft(6, '0');
                    } else if (linhaRetorno.Contains("013-000")) {
                        NumeroAutorizacao = linhaRetorno.Replace("013-000 =", "").Trim();
                    } else if (linhaRetorno.Contains("027-000 =")) { // Obter NSU SITEF p/ confirmar transação
                        nsuSitef = linhaRetorno.Replace("027-000 =", "").Trim();
                    } else if (linhaRetorno.Contains("TRANSACAO JA EFETUADA")) {
                        // A response that reports the transaction as already done sets the NSU,
                        // the 027-000 value and the authorisation to '0000'. Because that is not
                        // empty, the confirmation below still runs.
                        string zeros = "0000";
                        NsuRetorno = zeros;
                        nsuSitef = zeros;
                        NumeroAutorizacao = zeros;
                    } else if (linhaRetorno.Contains("030-000") || linhaRetorno.Contains("375-001")) {
                        // A 030-000 or 375-001 line is shown to the operator from its tenth
                        // character on, after the tag and '='. It also ends the reading, so later
                        // lines are ignored.
                        short tempoLeituraPinPad = 0;
                        short.TryParse(GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.C_PAUSA_EM_SEGUNDOS_PARA_USUARIO_LER_MENSAGEM_DE_RETORNO_DO_TEF), out tempoLeituraPinPad);
                        // The pause comes from a client parameter; a missing, zero or non-numeric
                        // value becomes one second.
                        if (tempoLeituraPinPad == 0) {
                            tempoLeituraPinPad = 1;
                        }
                        MensagemAlerta.Exibe(linhaRetorno.Substring(9), CorFundo.CINZACLARO, tempoLeituraPinPad);
                        break;
                    }
                    linhaRetorno = sr.ReadLine();
                }
                sr.Close();
            }

            // Só "Confirmar" a venda se obter o NSU
            if (!string.IsNullOrEmpty(NsuRetorno)) {
                // The confirmation reuses the sequence and the 027-000 value from the response,
                // and it overwrites the same request file that sales use.
                sbConfirmaTransacao.Append("000-000 = CNF\r\n");
                sbConfirmaTransacao.Append("001-000 = " + seqConfirmar + "\r\n");
                sbConfirmaTransacao.Append("027-000 = " + nsuSitef + "\r\n");
                sbConfirmaTransacao.Append("999-999 = 0\r\n");

                // The copy made next is named after the padded NSU with a .NSU extension.
                // GravaReqVendaElgin scans these copies and ImprimirComprovanteMeioEletronico
                // opens them.
                GerenciadorArquivos.GravarArquivoTxt(sbConfirmaTransacao.ToString(), @"C:\Cliente\Req\IntPos.001");

                // Copiar o arquivo com a resposta da transação para a pasta definitiva
                GerenciadorArquivos.CopiarArquivo(PathArqResposta, @"C:\Cliente\Resp\" + NsuRetorno + ".NSU", true);
            }
        }

        /// <summary>
        /// Prints the receipt saved under an NSU. Tagged receipt lines go straight to one of the
        /// recognised thermal printer drivers, or are collected into a report for any other
        /// printer, and the sale identification text and footer follow each copy.
        /// </summary>
        public static void ImprimirComprovanteMeioEletronico(string textoIdVenda, string numeroNSU) {
            if (string.IsNullOrEmpty(numeroNSU)) {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este recebimento não possui NSU de TEF.", CorFundo.CINZA, 0);
                return;
            }

            // The NSU must be the same padded text used when ConfirmaTransacaoTefElgin saved the
            // copy, for example '001234'.
            string arqResposta = @"C:\Cliente\Resp\" + numeroNSU + ".NSU";

            // Verificar se o arquivo ainda existe
            if (!File.Exists(arqResposta)) {
                MensagemAlerta.Exibe("O Comprovante não está mais disponível. Emita pelo ADMIN TEF.", CorFundo.AMARELO, 0);
                return;
            }

            // Se não houve nenhum erro e a impressora Padrão está selecionada, então imprimir
            string impressoraPadrao = GerenciadorImpressoras.AcionaImpressora("TEF");
            // Falls back through the TEF, NFCE and TICKET printer settings, stopping at the first
            // one that returns a name.
            if (string.IsNullOrEmpty(impressoraPadrao)) {
                impressoraPadrao = GerenciadorImpressoras.AcionaImpressora("NFCE");
            }

            //Contingência, é necessário que os dispositivos estejam configurados em uma das duas primeiras opções.
            if (string.IsNullOrEmpty(impressoraPadrao)) {
                impressoraPadrao = GerenciadorImpressoras.AcionaImpressora("TICKET");
            }


            // This becomes true at the first receipt line, so a 714-000 separator that comes
            // before any receipt text is ignored. It also decides which ending is used after the
            // loop.
            var campoValido = false;
            StringBuilder sbTextoComprovante = new StringBuilder();

            // Passar por todas as linhas e retornar somente as que estão no padrão 713-000 = 
            using (var sr = new StreamReader(arqResposta, Encoding.Default, true)) {
                string linha = sr.ReadLine();

                while (linha != null) {
                    // A 714-000 line closes one copy of the receipt, emitting the identification
                    // text, footer and cut before the next copy's lines. For other printers, a
                    // dashed 'Corte aqui' line padded to 56 characters marks the split in the
                    // report text.
                    if (linha.Contains("714-000") & campoValido) {
                        if (impressoraPadrao.Contains("ELGIN")) {
                            Elgin.ImpressaoSemAcentos(textoIdVenda + "\n", 1, 1, 0);
                        } else if (impressoraPadrao.Contains("BEMATECH") && Login.Versao64Bits) {
                            MP2064.FormataTX(textoIdVenda + "\n", 1, 0, 0, 0, 0);
                        } else if (impressoraPadrao.Contains("BEMATECH") && !Login.Versao64Bits) {
                            MP2032.FormataTX(textoIdVenda + "\n", 1, 0, 0, 0, 0);
                        } else {
                            sbTextoComprovante.Append(textoIdVenda + "\n\n");
                            sbTextoComprovante.Append("-- Corte aqui ".PadRight(56, '-') + "\n\n");
                        }

                        //Imprime o rodapé padrão nas telas de pagamento 
                        GerenciadorImpressoras.ImprimeRodapeValrazo(impressoraPadrao);

                        if (impressoraPadrao.Contains("ELGIN")) {
                            Elgin.Corte(1);
                        } else if (impressoraPadrao.Contains("BEMATECH") && Login.Versao64Bits) {
                            MP2064.AcionaGuilhotina(0);
                        } else if (impressoraPadrao.Contains("BEMATECH") && !Login.Versao64Bits) {
                            MP2032.AcionaGuilhotina(0);
                        }
                    }

                    // Receipt lines are those tagged 713- or 715- that are at least ten characters
                    // long after trimming, which is enough to hold the tag prefix removed below.
                    if ((linha.Trim().Length >= 10) & (linha.Contains("713-") || linha.Contains("715-"))) {
                        if (!campoValido) {
                            campoValido = true;
                        }
                        // Lines tagged -008 or -019 are treated as a CPF or CNPJ, and each hyphen
                        // in them becomes six asterisks: '123.456.789-00' prints as
                        // '123.456.789******00'.
                        bool isCpfOuCnpj = linha.Contains("-008 =") || linha.Contains("-019 =");

                        // Dropping nine characters removes the 'nnn-nnn =' tag and keeps the value
                        // with its leading space.
                        linha = linha.Substring(9);
                        if (isCpfOuCnpj) {
                            linha = linha.Replace("-", "******");
                        }

                        if (impressoraPadrao.Contains("ELGIN")) {
                            Elgin.ImpressaoSemAcentos(linha + "\n", 1, 0, 0);
                        } else if (impressoraPadrao.Contains("BEMATECH") && Login.Versao64Bits) {
                            MP2064.FormataTX(linha + "\n", 1, 0, 0, 0, 0);
                        } else if (impressoraPadrao.Contains("BEMATECH") && !Login.Versao64Bits) {
                            MP2032.FormataTX(linha + "\n", 1, 0, 0, 0, 0);
                        } else {
                            sbTextoComprovante.Append(linha + "\n");
                        }

                        // Receipt lines read their successor here and skip the read at the bottom
                        // of the loop, so each line is read exactly once.
                        linha = sr.ReadLine();
                        continue;
                    }
                    linha = sr.ReadLine();
                }
                sr.Close();
            }

            // After the last line, the identification text closes the final copy.
            if (campoValido) {
                if (impressoraPadrao.Contains("ELGIN")) {
                    Elgin.ImpressaoSemAcentos(textoIdVenda + "\n", 1, 1, 0);
                } else if (impressoraPadrao.Contains("BEMATECH") && Login.Versao64Bits) {
                    MP2064.FormataTX(textoIdVenda + "\n", 1, 0, 0, 0, 0);
                } else if (impressoraPadrao.Contains("BEMATECH") && !Login.Versao64Bits) {
                    MP2032.FormataTX(textoIdVenda + "\n", 1, 0, 0, 0, 0);
                } else {
                    sbTextoComprovante.Append(textoIdVenda + "\n");

                    RelatorioBase relBase = null;
                    // For other printers, layo_ticket 0 selects the A4 layout and any other value
                    // the 80 mm one. The collected text is passed as textoComprovante, and the
                    // method returns there without the footer call below.
                    if (Login.PontoDeAcesso.layo_ticket == 0) {
                        relBase = new RelatorioBase("", "", new ComprovanteTEFA4(), false) { FonteDeDadosLocal = true };
                    } else {
                        relBase = new RelatorioBase("", "", new ComprovanteTEF80mm(), false) { FonteDeDadosLocal = true };
                    }

                    relBase.DefineParametro("textoComprovante", sbTextoComprovante.ToString());
                    new Report(relBase, (Login.PontoDeAcesso.layo_ticket == 0 || string.IsNullOrEmpty(impressoraPadrao)), false, impressoraPadrao, false);
                    return;
                }

                //Imprime o rodapé padrão nas telas de pagamento 
                GerenciadorImpressoras.ImprimeRodapeValrazo(impressoraPadrao);

                // The 64-bit and 32-bit driver branches close their port after the cut; the
                // remaining printer only cuts.
                if (impressoraPadrao.Contains("ELGIN")) {
                    Elgin.Corte(1);
                    return;
                } else if (impressoraPadrao.Contains("BEMATECH") && Login.Versao64Bits) {
                    MP2064.AcionaGuilhotina(0);
                    MP2064.FechaPorta();
                    return;
                } else if (impressoraPadrao.Contains("BEMATECH") && !Login.Versao64Bits) {
                    MP2032.AcionaGuilhotina(0);
                    MP2032.FechaPorta();
                    return;
                }
            } else {
                // Emissão padão sem Impressora Cupom selecionada
                var sr = new StreamReader(arqResposta, Encoding.Default, true);
                // When the file has no receipt lines, the raw response text is shown in an alert
                // instead of being printed.
                MensagemAlerta.Exibe(sr.ReadToEnd(), CorFundo.AZUL, 0);
            }
        }

        #endregion
    }
}
