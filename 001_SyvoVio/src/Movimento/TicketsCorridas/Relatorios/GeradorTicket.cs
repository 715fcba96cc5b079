/*
 * Prints a taxi ride ticket on a Bematech receipt printer. The constructor stores the ticket in a
 * static field. ImprimeTicket then refreshes the logged-in access point from the Titanium database
 * and activates the "TICKET" printer. It prepares the centred footer message and the date/operator
 * line, then prints image, header, ride data, amounts, footer, cut and port close through either
 * the MP2064 or the MP2032 library, chosen by Login.Versao64Bits. ImprimeCabecalhoTicket prints
 * the company header and picks its library by Environment.Is64BitOperatingSystem instead.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using Titanium;
using Titanium.Utilitarios;
using SyvoVio;

namespace SyvoVio.Movimento.TicketsCorridas.Relatorios
{
    // Inside the namespace, so it is found before the namespace SyvoVio.Utilitarios.
    using Utilitarios = Titanium.Utilitarios;
    /// <summary>
    /// Each instance prints one ticket at a time, reading it from the static TicketAtual rather
    /// than from instance state.
    /// </summary>
    public class GeradorTicket
    {
        /// <summary>
        /// Static, so it is shared by every instance: each new GeradorTicket overwrites it, and
        /// ImprimeTicket prints whichever ticket was passed to the most recently constructed
        /// instance.
        /// </summary>
        private static syvovio_ticket_corrida TicketAtual;
        private SyvoVioEntidades Contexto;
        public string ResultadoGeracaoDanfce { get; set; }

        public GeradorTicket(syvovio_ticket_corrida ticketAtual, SyvoVioEntidades contexto)
        {
            // Overwrites the shared static ticket even if another instance is still in use.
            TicketAtual = ticketAtual;
            this.Contexto = contexto;
        }

        /// <summary>
        /// Builds every line of the ticket from TicketAtual and the Login statics, and sends them
        /// in order to the printer library. It returns silently, printing nothing, when the printer
        /// cannot be activated.
        /// </summary>
        public void ImprimeTicket(int  modeloTicket)
        {
            CultureInfo culturePadrao = new CultureInfo("en-US");
            TitaniumEntidades titanium = new TitaniumEntidades(Login.ConexaoStringTitanium);

            // Reads Login.PontoDeAcesso before replacing it, so it must already be set when this
            // method is called.
            var serv = titanium.sistema_ponto_de_acesso.FirstOrDefault(p => p.codi_ponto_de_acesso == Login.PontoDeAcesso.codi_ponto_de_acesso);
            if (serv != null)
            {//obrigatório. Se o titanium estiver desligado, estamos desligados também
                // When no matching row is found, the existing static object is kept unchanged.
                Login.PontoDeAcesso = serv; //atualiza o objeto estatico
            }
            // The model is fixed here, so both branches below match "BEMATECH" and only
            // Login.Versao64Bits decides which library is used. If neither branch matches, nothing
            // is printed.
            string modeloImpressora = "BEMATECH MP-4200";

            var resultadoAcionamento = GerenciadorImpressoras.AcionaImpressora("TICKET");
            // A null or empty result from AcionaImpressora ends the method before any text is
            // sent.
            if (String.IsNullOrEmpty(resultadoAcionamento)) return;


            //--------mensagem rodape do ticket
            string mensagemRodapeImpressoraFiscal = (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_MENSAGEM_RODAPE_TICKET) ?? "").Trim();
            // Messages of 64 or more characters are printed as they are. Shorter ones are
            // left-padded so they sit roughly in the middle of the line.
            if (mensagemRodapeImpressoraFiscal.Length < 64)
            {
                // Example: a 25-character message gives (65 - 25) / 2 = 20 spaces, so it is padded
                // to 45 characters. An empty message becomes 32 spaces.
                int espacoVazioNecessarioParaCentrar = (65 - mensagemRodapeImpressoraFiscal.Length) / 2;
                mensagemRodapeImpressoraFiscal = mensagemRodapeImpressoraFiscal.PadLeft(espacoVazioNecessarioParaCentrar + mensagemRodapeImpressoraFiscal.Length, ' ');
            }
            string caminhoArquivo = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_NOME_ARQUIVO_IMAGEM_EXTRA);
            // data_ticket is read through .Value, so a ticket without a date throws here. The
            // operator is the ticket's user, or the logged-in user when the ticket has none.
            string datastatus = "Data :" + TicketAtual.data_ticket.Value.ToShortDateString() + " às " + TicketAtual.hora_ticket + " hrs. Oper:"+  (TicketAtual.sistema_usuario==null?Login.UsuarioRegistrado.nome_usuario:TicketAtual.sistema_usuario.nome_usuario);
            
            if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
            {//BEMATECH

                // The image is sent before the header, so it appears at the top of the ticket.
                Utilitarios.Impressoras.MP2064.ImprimeBmpEspecial(caminhoArquivo, -1, 100, 0);
                //cabeçalho
                ImprimeCabecalhoTicket(modeloImpressora);

                Utilitarios.Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("         TICKET nº " + TicketAtual.codi_ticket_corrida.ToString() + "\n", 1, 0, 0, 1, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                // Cut to at most 64 characters. This text has no newline of its own, which is why
                // the next call sends "\n" alone.
                Utilitarios.Impressoras.MP2064.FormataTX((datastatus.Length < 64) ? datastatus : datastatus.Substring(0, 64) , 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                // Routes longer than 33 characters go on two lines. For a 40-character route, the
                // first 33 follow "Rota/Destino: ", and the trimmed last 7 go on a second line.
                // That line is indented 14 spaces, the length of "Rota/Destino: ", so the text
                // lines up under the value.
                if (TicketAtual.desc_rota.Length > 33) {
                    Utilitarios.Impressoras.MP2064.FormataTX("Rota/Destino" + ": " + TicketAtual.desc_rota.Substring(0, 33) + "\n", 3, 0, 0, 0, 0);
                    Utilitarios.Impressoras.MP2064.FormataTX("              " + TicketAtual.desc_rota.Substring(33).Trim() + "\n", 3, 0, 0, 0, 0);
                } else {
                    Utilitarios.Impressoras.MP2064.FormataTX("Rota/Destino" + ": " + TicketAtual.desc_rota + "\n", 3, 0, 0, 0, 0);
                }
                Utilitarios.Impressoras.MP2064.FormataTX("Bandeira    : 1"  + "\n", 2, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("Motorista   " + ": " + TicketAtual.syvovio_motorista_taxi.nome_motorista_taxi + "\n", 3, 0, 0, 0, 0);
                // The phone line is left out when the driver has no mobile number.
                if (!String.IsNullOrEmpty(TicketAtual.syvovio_motorista_taxi.fone_celular))
                {//imprime o telefone se tiver
                    Utilitarios.Impressoras.MP2064.FormataTX("Fone Celular" + ": " + Utilitarios.TrataString.FormataTelefone(TicketAtual.syvovio_motorista_taxi.fone_celular) + "\n", 3, 0, 0, 0, 0);
                }
                // The car line joins number, description and formatted plate. It reads
                // syvovio_veiculo_taxi without a null check, so the ticket must have a vehicle
                // loaded.
                Utilitarios.Impressoras.MP2064.FormataTX("Carro       " + ": " + TicketAtual.syvovio_veiculo_taxi.nume_veiculo_taxi.ToString() + " " + TicketAtual.syvovio_veiculo_taxi.desc_veiculo_taxi + " " + Utilitarios.TrataString.FormataPlacaVeiculo(TicketAtual.syvovio_veiculo_taxi.plac_veiculo) + "\n", 3, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("                Passageiros : " + TicketAtual.qtde_passageiro.ToString() + "\n", 2, 0, 0, 0, 1);
                Utilitarios.Impressoras.MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                // " R$" is padded to "   R$", and the amount to at least 7 characters. Longer
                // amounts are not cut. String.Format uses the current thread culture here, so the
                // thousands and decimal separators follow the machine's settings.
                Utilitarios.Impressoras.MP2064.FormataTX("Valor      "   +     " R$".PadLeft(5, ' ') + ((String.Format("{0:###,###,##0.00}", TicketAtual.valo_tabela)).PadLeft(7, ' ')) + "\n", 3, 0, 0, 1, 1);
                Utilitarios.Impressoras.MP2064.FormataTX("(-)Desconto" +     " R$".PadLeft(5, ' ') + ((String.Format("{0:###,###,##0.00}", TicketAtual.valo_desconto)).PadLeft(7, ' ')) + "\n", 3, 0, 0, 1, 1);
                Utilitarios.Impressoras.MP2064.FormataTX("Valor TOTAL" +     " R$".PadLeft(5, ' ') + ((String.Format("{0:###,###,##0.00}", TicketAtual.valo_liquido)).PadLeft(7, ' ')) + "\n", 3, 0, 0, 1, 1);
                Utilitarios.Impressoras.MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                // Because the padding above turns an empty parameter into 32 spaces, this test
                // also passes when no footer message is configured.
                if (!string.IsNullOrEmpty(mensagemRodapeImpressoraFiscal))
                {//imprimir as mensagens em geral
                    Utilitarios.Impressoras.MP2064.FormataTX(mensagemRodapeImpressoraFiscal + "\n", 3, 0, 0, 0, 1);
                }

                Utilitarios.Impressoras.MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                // The shared footer goes after the last separator, and the cut and port close come
                // only after all the text has been sent.
                GerenciadorImpressoras.ImprimeRodapeValrazo(modeloImpressora);
                Utilitarios.Impressoras.MP2064.AcionaGuilhotina(0);
                Utilitarios.Impressoras.MP2064.FechaPorta();

            }
            else
            if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
            {//BEMATECH
                Utilitarios.Impressoras.MP2032.ImprimeBmpEspecial(caminhoArquivo, -1, 100, 0);
                //cabeçalho
                ImprimeCabecalhoTicket(modeloImpressora);
                Utilitarios.Impressoras.MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("         TICKET nº " + TicketAtual.codi_ticket_corrida.ToString() + "\n", 1, 0, 0, 1, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX((datastatus.Length < 64) ? datastatus : datastatus.Substring(0, 64) , 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                // Same two-line split as the other branch: 33 characters on the first line, and
                // the trimmed rest indented by 14 spaces.
                if (TicketAtual.desc_rota.Length>33)
                {//quebra em linha dupla
                    Utilitarios.Impressoras.MP2032.FormataTX("Rota/Destino"+ ": " + TicketAtual.desc_rota.Substring(0, 33) + "\n", 3, 0, 0, 0, 0);
                    Utilitarios.Impressoras.MP2032.FormataTX("              " +        TicketAtual.desc_rota.Substring(33).Trim() + "\n", 3, 0, 0, 0, 0);
                } else
                {//uma linha
                    Utilitarios.Impressoras.MP2032.FormataTX("Rota/Destino"+ ": " + TicketAtual.desc_rota + "\n", 3, 0, 0, 0, 0);
                }
                Utilitarios.Impressoras.MP2032.FormataTX("Bandeira    :"+ " 1" + "\n", 2, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("Motorista   " + ": " + TicketAtual.syvovio_motorista_taxi.nome_motorista_taxi + "\n", 3, 0, 0, 0, 0);
                if (!String.IsNullOrEmpty(TicketAtual.syvovio_motorista_taxi.fone_celular))
                {//imprime o telefone se tiver
                    Utilitarios.Impressoras.MP2032.FormataTX("Fone Celular" + ": " + Utilitarios.TrataString.FormataTelefone(TicketAtual.syvovio_motorista_taxi.fone_celular) + "\n", 3, 0, 0, 0, 0);
                }
                Utilitarios.Impressoras.MP2032.FormataTX("Carro       " + ": " + TicketAtual.syvovio_veiculo_taxi.nume_veiculo_taxi.ToString() + " " + TicketAtual.syvovio_veiculo_taxi.desc_veiculo_taxi + " " + Utilitarios.TrataString.FormataPlacaVeiculo(TicketAtual.syvovio_veiculo_taxi.plac_veiculo) + "\n", 3, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("                Passageiros : "    + TicketAtual.qtde_passageiro.ToString()+ "\n", 2, 0, 0, 0, 1);

                Utilitarios.Impressoras.MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("Valor      " +     " R$".PadLeft(5, ' ') + ((String.Format("{0:###,###,##0.00}", TicketAtual.valo_tabela)).PadLeft(7, ' ')) + "\n", 3, 0, 0, 1, 1);
                Utilitarios.Impressoras.MP2032.FormataTX("(-)Desconto" + " R$".PadLeft(5, ' ') + ((String.Format("{0:###,###,##0.00}", TicketAtual.valo_desconto)).PadLeft(7, ' ')) + "\n", 3, 0, 0, 1, 1);
                Utilitarios.Impressoras.MP2032.FormataTX("Valor TOTAL"  + " R$".PadLeft(5, ' ') + ((String.Format("{0:###,###,##0.00}", TicketAtual.valo_liquido)).PadLeft(7, ' ')) + "\n", 3, 0, 0, 1, 1);
                Utilitarios.Impressoras.MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                if (!string.IsNullOrEmpty(mensagemRodapeImpressoraFiscal))
                {//imprimir as mensagens em geral
                    Utilitarios.Impressoras.MP2032.FormataTX(mensagemRodapeImpressoraFiscal + "\n", 3, 0, 0, 0, 1);
                }

                Utilitarios.Impressoras.MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                GerenciadorImpressoras.ImprimeRodapeValrazo(modeloImpressora);
                // The paper is cut before the port is closed, as in the 64-bit branch.
                Utilitarios.Impressoras.MP2032.AcionaGuilhotina(0);
                Utilitarios.Impressoras.MP2032.FechaPorta();
            }
        }

        /// <summary>
        /// Static, so it is usable without an instance. It reads only Login.EmpresaRegistrada and
        /// chooses the printer library from the operating system's bitness, not from
        /// Login.Versao64Bits.
        /// </summary>
        public static void ImprimeCabecalhoTicket(string modeloImpressora)
        {
            bool sistemaOperacional = Environment.Is64BitOperatingSystem;

            Titanium.sistema_empresa empresaDoCupom = Login.EmpresaRegistrada;
            string alinhamentoNomeFantasia = empresaDoCupom.nome_fantasia;
            // Centres within 26 columns. A 10-character name gets (26 - 10) / 2 = 8 spaces. The
            // padded form is used only for names under 14 characters, and nome_fantasia must not
            // be null.
            int espacoVazioNecessarioParaCentrar = (26 - empresaDoCupom.nome_fantasia.Length) / 2;
            alinhamentoNomeFantasia = alinhamentoNomeFantasia.PadLeft(espacoVazioNecessarioParaCentrar + alinhamentoNomeFantasia.Length, ' ');
            String nomeFranquia = "SUPERVISÃO-Orgao Regulador Exemplo-ORX";

            // The single & evaluates both operands, but the result matches && because both are
            // plain booleans.
            if (modeloImpressora.Contains("BEMATECH") & sistemaOperacional)
            {
                // Short names print the centred copy with first argument 2.
                if(empresaDoCupom.nome_fantasia.Length < 14)
                {
                    Utilitarios.Impressoras.MP2064.FormataTX(alinhamentoNomeFantasia + "\n", 2, 1, 0, 1,1);
                }
                else 
                {
                    // Names of 14 to 33 characters print with arguments 1,1,0,1,1. Names longer
                    // than 33 switch the first argument to 2 and the fourth to 0.
                    Utilitarios.Impressoras.MP2064.FormataTX(empresaDoCupom.nome_fantasia + "\n", empresaDoCupom.nome_fantasia.Length > 33 ? 2 : 1, 1, 0, empresaDoCupom.nome_fantasia.Length > 33 ? 0 : 1, 1);
                }
                Utilitarios.Impressoras.MP2064.FormataTX(empresaDoCupom.nome_razao_social + "\n", 2, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX(nomeFranquia + "\n", 2, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("CNPJ :" + Utilitarios.TrataString.FormataCnpj(empresaDoCupom.nume_cnpj, false) + "\n", 2, 0, 0, 0, 0);
                // Prints the primary phone, a slash, and then either the mobile phone when there
                // is no secondary phone, or the secondary phone followed by another slash.
                Utilitarios.Impressoras.MP2064.FormataTX("Fone:" + Utilitarios.TrataString.FormataTelefone(Login.EmpresaRegistrada.fone_primario) + "/" + (string.IsNullOrEmpty(Login.EmpresaRegistrada.fone_secundario) ? Utilitarios.TrataString.FormataTelefone(Login.EmpresaRegistrada.fone_celular) : Utilitarios.TrataString.FormataTelefone(Login.EmpresaRegistrada.fone_secundario) + "/") + "\n", 1, 0, 0, 1, 0);
                // Returning here keeps the 32-bit block below from running after the 64-bit
                // header.
                return;
            }

            if (modeloImpressora.Contains("BEMATECH") && !sistemaOperacional)
            {
                if(empresaDoCupom.nome_fantasia.Length < 14){
                    Utilitarios.Impressoras.MP2032.FormataTX(alinhamentoNomeFantasia + "\n", 2, 1, 0, 1, 1);
                }
                else
                {
                    // Unlike the 64-bit branch, names of 14 characters or more all use the same
                    // arguments, with no special case above 33 characters.
                    Utilitarios.Impressoras.MP2032.FormataTX(empresaDoCupom.nome_fantasia + "\n", 1, 1, 0, 1, 1);
                }
                Utilitarios.Impressoras.MP2032.FormataTX(empresaDoCupom.nome_razao_social + "\n", 2, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX(nomeFranquia + "\n", 2, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("CNPJ :" + Utilitarios.TrataString.FormataCnpj(empresaDoCupom.nume_cnpj, false) + "\n", 2, 0, 0, 0, 0);
                // Same phone composition as the 64-bit branch, including the trailing slash when a
                // secondary phone exists.
                Utilitarios.Impressoras.MP2032.FormataTX("Fone:" + Utilitarios.TrataString.FormataTelefone(Login.EmpresaRegistrada.fone_primario) + "/" + (string.IsNullOrEmpty(Login.EmpresaRegistrada.fone_secundario) ? Utilitarios.TrataString.FormataTelefone(Login.EmpresaRegistrada.fone_celular) : Utilitarios.TrataString.FormataTelefone(Login.EmpresaRegistrada.fone_secundario) + "/") + "\n", 1, 0, 0, 1, 0);
            }
        }

    }
}
