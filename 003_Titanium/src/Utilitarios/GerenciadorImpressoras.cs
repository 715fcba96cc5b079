/*
 * Connects to the receipt printer set up for a given purpose on the current access point and
 * prints ticket and NFC-e headers and a footer through the driver class that matches the printer
 * model. AcionaImpressora is the entry point: it reads model and port from Login.PontoDeAcesso,
 * prepares and opens the port, and returns the model name, or an empty string when no usable
 * printer is configured or the connection failed. Callers pass that returned model to the printing
 * methods, which pick the Elgin class or the 64- or 32-bit MP class by substring and
 * Login.Versao64Bits, so a model matching none of them prints nothing. AcionaGaveta builds on
 * AcionaImpressora to send a drawer command, and NomeImpressoraTextoInstalada resolves a
 * Windows-installed printer name instead.
 */
namespace Titanium.Utilitarios
{
    using System;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Windows.Forms;
    using Titanium.Controles;
    using Titanium.Utilitarios.Impressoras;

    public static class GerenciadorImpressoras
    {
        /// <summary>
        /// Sends a drawer command to the ticket printer, or to the NFC-e printer when the ticket
        /// model matches neither driver family. The loop runs at most twice: the first pass uses
        /// the ticket model, and only if that matches neither branch is the NFC-e model fetched for
        /// the second pass. After the second pass nothing more is tried.
        /// </summary>
        public static void AcionaGaveta()
        {
            var modeloImpressora = AcionaImpressora("Ticket");
            for (var i = 0; i < 2; i++)
            {
                // The command is rebuilt from fixed character codes on each pass and sent to the
                // port as a raw three-character string.
                var char1 = Convert.ToChar(27);
                var char2 = Convert.ToChar(118);
                var char3 = Convert.ToChar(140);
                var pulsoNoRem = char1 + char2.ToString() + char3;

                // AcionaImpressora has already opened the port for this family, so the command is
                // written and the port closed right after. The break ends the loop so that the
                // NFC-e printer is not tried as well.
                if (modeloImpressora.Contains("BEMATECH"))
                {
                    if (Login.Versao64Bits)
                    {
                        // The choice between MP2064 and MP2032 follows Login.Versao64Bits, the
                        // same switch used by every MP call in this class.
                        MP2064.ComandoTX(pulsoNoRem, pulsoNoRem.Length);
                        MP2064.FechaPorta();
                    }
                    else
                    {
                        MP2032.ComandoTX(pulsoNoRem, pulsoNoRem.Length);
                        MP2032.FechaPorta();
                    }

                    break;
                }

                if (modeloImpressora.Contains("ELGIN"))
                {
                    Elgin.AbreGavetaElgin();
                    break;
                }

                // This line is reached only when the ticket model matched neither family. That
                // includes an empty model because no ticket printer is set or its connection
                // failed.
                modeloImpressora = AcionaImpressora("NFCE");
            }
        }

        /// <summary>
        /// Returns the model name when the printer for tipoImpressora is ready to use, and an empty
        /// string otherwise. tipoImpressora is compared in upper case, so "Ticket" and "TICKET"
        /// behave the same. An unknown type leaves the model empty, skips both driver blocks and
        /// returns an empty string. Model and port come from ConversorModeloImpressora and
        /// ConversorPortaImpressora applied to the access point's fields for that purpose.
        /// </summary>
        public static string AcionaImpressora(string tipoImpressora)
        {
            var modeloImpressora = "";
            var portaImpressora = "";
            switch (tipoImpressora.ToUpper())
            {
                case "BEBIDA":
                    // BEBIDA, COZINHA and MAPADEBOMBA have no early return on an empty model. An
                    // empty model is still what gets returned, because it contains neither driver
                    // marker.
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_bebida, null, null, null).ToString();
                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_bebida, null, null, null).ToString();
                    break;
                case "CAIXADIARIO":
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_caixa_diario, null, null, null).ToString();
                    // For CAIXADIARIO, NFCE, TEF and TICKET, an empty model returns at once,
                    // before the port field is read.
                    if (string.IsNullOrEmpty(modeloImpressora))
                    {
                        return "";
                    }

                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_caixa_diario, null, null, null).ToString();
                    break;
                case "COZINHA":
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_cozinha, null, null, null).ToString();
                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_cozinha, null, null, null).ToString();
                    break;
                // MAPADEBOMBA reads the same ticket fields as TICKET but does not take TICKET's
                // shortcut for REDE and Windows-installed printers.
                case "MAPADEBOMBA":
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_ticket, null, null, null).ToString();
                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_ticket, null, null, null).ToString();
                    break;
                case "NFCE":
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_nfce, null, null, null).ToString();
                    if (string.IsNullOrEmpty(modeloImpressora))
                    {
                        return "";
                    }

                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_nfce, null, null, null).ToString();
                    break;
                case "TEF":
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_tef, null, null, null).ToString();
                    if (string.IsNullOrEmpty(modeloImpressora))
                    {
                        return "";
                    }

                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_tef, null, null, null).ToString();
                    break;
                case "TICKET":
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_ticket, null, null, null).ToString();
                    if (string.IsNullOrEmpty(modeloImpressora))
                    {
                        return "";
                    }

                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_ticket, null, null, null).ToString();
                    // A network port or a printer installed in Windows is returned at once,
                    // without configuring a driver or opening a port, so callers must print to it
                    // by other means.
                    if (portaImpressora == "REDE" || modeloImpressora == "INSTALADA NO WINDOWS")
                    {
                        return modeloImpressora;
                    }

                    break;
            }

            // retorno starts at 1, so models with no driver setup, and models missing from the
            // configuration list below, count as success unless a later call lowers it.
            var retorno = 1;

            // Se for Bematech abre DLL especifica
            if (modeloImpressora.Contains("BEMATECH") && portaImpressora != "REDE")
            {
                // The 64-bit build loads its driver library before any MP2064 call, while the
                // 32-bit path calls MP2032 directly.
                if (Login.Versao64Bits)
                {
                    MP2064DllLoader.LoadDll();
                }

                try
                {
                    // Each listed model sends a fixed model code to ConfiguraModeloImpressora, and
                    // five of the models share code 0. A model that contains the marker but is not
                    // listed skips configuration and goes straight to opening the port.
                    if (modeloImpressora == "MP 20 CI")
                    {
                        retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                    }
                    else if (modeloImpressora == "MP 20 TH")
                    {
                        retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                    }
                    else if (modeloImpressora == "MP 2000 CI")
                    {
                        retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                    }
                    else if (modeloImpressora == "MP 2000 TH")
                    {
                        retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                    }
                    else if (modeloImpressora == "BEMATECH MP-2100")
                    {
                        retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                    }
                    else if (modeloImpressora == "BEMATECH MP-2500")
                    {
                        retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(8) : MP2032.ConfiguraModeloImpressora(8);
                    }
                    else if (modeloImpressora == "MP 4000")
                    {
                        retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(5) : MP2032.ConfiguraModeloImpressora(5);
                    }
                    else if (modeloImpressora == "BEMATECH MP-4200")
                    {
                        retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(7) : MP2032.ConfiguraModeloImpressora(7);
                    }

                    // A configuration result of 0 is treated as failure: the user is alerted and
                    // an empty model is returned before the port is opened.
                    if (retorno == 0)
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Conexão NÃO estabelecida com a impressora " + modeloImpressora + " na " + portaImpressora + ". Retorno:" + retorno, CorFundo.VERMELHO);
                        modeloImpressora = "";
                        return modeloImpressora;
                    }
                }
                catch (Exception e)
                {
                    // Any exception from loading or configuring the driver is reported and turned
                    // into an empty result instead of reaching the caller.
                    ExcecaoValrazo.mostrarMensagem("Erro ao carregar driver da Bematech ", null, e, false);
                    modeloImpressora = "";
                    return modeloImpressora;
                }
            }

            if (modeloImpressora.Contains("BEMATECH"))
            {
                // Opens the configured port. This also runs for the REDE port, which skipped
                // configuration above, and its result feeds the shared check after the branches.
                retorno = Login.Versao64Bits ? MP2064.IniciaPorta(portaImpressora) : MP2032.IniciaPorta(portaImpressora);
            }
            else if (modeloImpressora.Contains("ELGIN"))
            {
                // The model passed to the connection call defaults to "i9" and is replaced only
                // when one of the three substrings is found, checked in this order.
                var nmodelo = "i9";
                if (modeloImpressora.Contains("MP-4200 ADV"))
                {
                    nmodelo = "MP-4200";
                }
                else if (modeloImpressora.Contains("MP-4200 HS"))
                {
                    nmodelo = "MP-4200 HS";
                }
                else if (modeloImpressora.Contains("TM-T20X"))
                {
                    nmodelo = "TM-T20X";
                }

                // The communication type is picked by port substring, and the first match wins: 1
                // by default, 2 for COM, 3 for TCP, 4 for BLUE and 5 for ANDROID. For example,
                // "COM3" gives 2, while a port with none of these substrings, such as "USB", keeps
                // 1. The timeout passed is always 0.
                var tipoComunicao = 1;
                var timout = 0;
                if (portaImpressora.Contains("COM"))
                {
                    tipoComunicao = 2;
                }
                else if (portaImpressora.Contains("TCP"))
                {
                    tipoComunicao = 3;
                }
                else if (portaImpressora.Contains("BLUE"))
                {
                    tipoComunicao = 4;
                }
                else if (portaImpressora.Contains("ANDROID"))
                {
                    tipoComunicao = 5;
                }

                // The result is normalized below: 0 and -6 become 1, so only other negative values
                // fail the shared check, and positive values pass.
                retorno = Elgin.AbreConexaoImpressora(tipoComunicao, nmodelo, portaImpressora, timout);

                // código -6 é que impressora não encontrada, mas segue o jogo. Por isso simplesmente sobrescreve e deixa o fluxo seguir o curso.
                if (retorno == 0 || retorno == -6)
                {
                    retorno = 1;
                }
            }

            // This failure check is shared by both families. When retorno is 0 or negative, the
            // user is alerted and the model cleared, so the caller receives an empty string.
            if (retorno < 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Conexão NÃO estabelecida com a impressora " + modeloImpressora + " na porta " + portaImpressora + ". Retorno:" + retorno, CorFundo.VERMELHO);
                modeloImpressora = "";
            }

            return modeloImpressora;
        }

        /// <summary>
        /// Returns the ticket printer name set on the access point when it is among the installed
        /// Windows printers, comparing trimmed names. Otherwise it asks the user: on Yes followed
        /// by OK in the print dialog, the chosen name is returned. Cancelling the dialog or
        /// answering No returns the configured value unchanged, which may be empty or not
        /// installed. The chosen name is only returned and is not saved back to the access point
        /// here.
        /// </summary>
        public static string NomeImpressoraTextoInstalada()
        {
            var impressoraInstalada = Login.PontoDeAcesso.path_impressora_ticket;
            //verifica se Path da impressora existe no Vetor de Nomes das Impressoras Instaladas
            if (string.IsNullOrEmpty(impressoraInstalada) || !PrinterSettings.InstalledPrinters.Cast<object>().Any(p => p.ToString().Trim() == impressoraInstalada.Trim()))
            {
                if (MessageBox.Show("Nenhuma Impressora está Configurada para esse Ponto de Acesso." + "Deseja Escolher uma?", "Impressora não Configurada", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    var printDialog = new PrintDialog
                    {
                        PrinterSettings = new PrinterSettings()
                    };
                    if (DialogResult.OK == printDialog.ShowDialog())
                    {
                        impressoraInstalada = printDialog.PrinterSettings.PrinterName;
                    }
                }
                else
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Contate o Suporte da Vertex Software (00)0000-0000.", CorFundo.CINZA);
                }
            }

            return impressoraInstalada;
        }

        /// <summary>
        /// Prints the company header for tickets using the model string returned by
        /// AcionaImpressora, and expects the port to be open already.
        /// </summary>
        public static void ImprimeCabecalhoTicket(string modeloImpressora)
        {
            var intCharESC = 27;
            var intCharnumero3 = 51;
            var intCharLineSpacing = 18;
            // Two raw command strings are built from the named character codes, one for line
            // spacing and one for a stored logo. Only the MP paths send them.
            var strLineSpacing = Convert.ToChar(intCharESC) + Convert.ToChar(intCharnumero3).ToString() + Convert.ToChar(intCharLineSpacing);

            var intCharGS = 29;
            var intCharab = 249;
            var intChare = 53;
            var strLogoASCI = Convert.ToChar(intCharGS) + Convert.ToChar(intCharab).ToString() + Convert.ToChar(intChare) + "0";

            // The address is built as street, number and district, with the district ending the
            // first line. Without a district, a dash joins the street part to the city on the same
            // line. For example, district "Centro" gives "Rua A, 10, Centro\n" followed by
            // "CUIABA/MT".
            var enderecoCompleto = Login.EmpresaRegistrada.ende_logradouro;
            enderecoCompleto += Login.EmpresaRegistrada.ende_numero != "" ? ", " + Login.EmpresaRegistrada.ende_numero : "";
            enderecoCompleto += Login.EmpresaRegistrada.ende_bairro != "" ? ", " + Login.EmpresaRegistrada.ende_bairro + "\n" : " - ";
            enderecoCompleto += Login.EmpresaRegistrada.sistema_municipio.nome_municipio.ToUpper() + "/" + Login.EmpresaRegistrada.sistema_municipio.esta_municipio;
            // The postal code is formatted from its first 8 characters as 2.3-3, so "78000000"
            // prints as "78.000-000". A non-blank value shorter than 8 characters makes Substring
            // throw ArgumentOutOfRangeException.
            enderecoCompleto += !string.IsNullOrWhiteSpace(Login.EmpresaRegistrada.ende_cep)
                ? " - CEP " + Login.EmpresaRegistrada.ende_cep.Substring(0, 2) +
                  "." + Login.EmpresaRegistrada.ende_cep.Substring(2, 3) + "-" +
                  Login.EmpresaRegistrada.ende_cep.Substring(5, 3)
                : "";

            var txtInscEstadual = "";
            // The tax ID line is printed only when this company parameter is "S". The state
            // registration is added to it only when one is present.
            if (GerenciadorParametros.ObterParametro(
                    Login.EmpresaRegistrada,
                    Parametros.E_IMPRIMIR_CNPJ_E_INSCRICAO_ESTADUAL_NO_CABECALHO_DOS_RELATORIOS_SN)
                == "S")
            {
                txtInscEstadual = "CNPJ:" + TrataString.FormataCnpj(Login.EmpresaRegistrada.nume_cnpj, false);
                if (!string.IsNullOrEmpty(Login.EmpresaRegistrada.nume_inscricao_estadual))
                {
                    txtInscEstadual += "   Insc.Est.:" + Login.EmpresaRegistrada.nume_inscricao_estadual;
                }
            }

            // The branches are exclusive and chosen by model substring, so a model containing
            // neither marker, including an empty string, prints nothing. The Elgin path prints the
            // phone formatted and sends no logo command, while the MP paths print the phone as
            // stored.
            if (modeloImpressora.Contains("ELGIN"))
            {
                Elgin.ImpressaoSemAcentos(Login.EmpresaRegistrada.nome_fantasia + " - Fone: " + TrataString.FormataTelefone(Login.EmpresaRegistrada.fone_primario) + "\n", 1, 8, 1);
                Elgin.ImpressaoSemAcentos(enderecoCompleto + "\n", 1, 0, 0);
                if (!string.IsNullOrEmpty(txtInscEstadual))
                {
                    Elgin.ImpressaoSemAcentos(txtInscEstadual + "\n", 0, 0, 0);
                }

                Elgin.ImpressaoSemAcentos("================================================================\n", 1, 1, 0);
            }
            else if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
            {
                MP2064.ComandoTX(strLogoASCI, strLogoASCI.Length);
                MP2064.ComandoTX(strLineSpacing, strLineSpacing.Length);

                MP2064.FormataTX(Login.EmpresaRegistrada.nome_fantasia + " - Telefone: " + Login.EmpresaRegistrada.fone_primario + "\n", 1, 0, 0, 0, 0);
                MP2064.FormataTX(enderecoCompleto + "\n", 1, 0, 0, 0, 0);
                if (!string.IsNullOrEmpty(txtInscEstadual))
                {
                    MP2064.FormataTX(txtInscEstadual + "\n", 1, 0, 0, 0, 0);
                }

                MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
            }
            else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
            {
                MP2032.ComandoTX(strLogoASCI, strLogoASCI.Length);
                MP2032.ComandoTX(strLineSpacing, strLineSpacing.Length);

                MP2032.FormataTX(Login.EmpresaRegistrada.nome_fantasia + " - Telefone: " + Login.EmpresaRegistrada.fone_primario + "\n", 1, 0, 0, 0, 0);
                MP2032.FormataTX(enderecoCompleto + "\n", 1, 0, 0, 0, 0);

                if (!string.IsNullOrEmpty(txtInscEstadual))
                {
                    MP2032.FormataTX(txtInscEstadual + "\n", 1, 0, 0, 0, 0);
                }

                MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Prints the NFC-e header on an already opened printer. Passing false for
        /// imprimeTituloNFCe leaves out the title line and prints the rest of the header.
        /// </summary>
        public static void ImprimeCabecalhoNFCe(string modeloImpressora, bool imprimeTituloNFCe = true)
        {
            var c1 = Convert.ToChar(27);
            var c2 = Convert.ToChar(51);
            var c3 = Convert.ToChar(18);
            var strCommandoLogo = Convert.ToChar(c1) + Convert.ToChar(c2).ToString() + Convert.ToChar(c3).ToString();

            // The trade name is added after " / " only when the legal name does not already
            // contain it. For example, legal name "ABC COMERCIO LTDA" with trade name "ABC" prints
            // only the legal name.
            var razaoEFantasia = Login.EmpresaRegistrada.nome_razao_social + (!Login.EmpresaRegistrada.nome_razao_social.Contains(Login.EmpresaRegistrada.nome_fantasia) ? " / " + Login.EmpresaRegistrada.nome_fantasia : "");
            var enderecoTelefoneEmpresa = Login.EmpresaRegistrada.ende_logradouro;
            enderecoTelefoneEmpresa += Login.EmpresaRegistrada.ende_numero != "" ? ", " + Login.EmpresaRegistrada.ende_numero : "";
            enderecoTelefoneEmpresa += Login.EmpresaRegistrada.ende_bairro != "" ? ", " + Login.EmpresaRegistrada.ende_bairro : "";
            // Unlike the ticket header, the city always starts a new line, the postal code goes
            // through FormataCep, and the formatted phone ends the same block.
            enderecoTelefoneEmpresa += "\n" + Login.EmpresaRegistrada.sistema_municipio.nome_municipio.ToUpper() +
                                       "/" + Login.EmpresaRegistrada.sistema_municipio.esta_municipio;
            enderecoTelefoneEmpresa += !string.IsNullOrWhiteSpace(Login.EmpresaRegistrada.ende_cep)
                ? " CEP " + TrataString.FormataCep(Login.EmpresaRegistrada.ende_cep)
                : "";
            enderecoTelefoneEmpresa += " - Telefone:" + TrataString.FormataTelefone(Login.EmpresaRegistrada.fone_primario);

            if (modeloImpressora.Contains("ELGIN"))
            {
                if (imprimeTituloNFCe)
                {
                    // PadLeft(13) puts 8 underscores before the 5-character text and PadRight(23)
                    // adds 10 after it, giving a 23-character title followed by a blank line.
                    Elgin.ImpressaoTexto("NFC-e".PadLeft(13, '_').PadRight(23, '_') + "\n\n", 1, 8, 17);
                }

                Elgin.ImpressaoSemAcentos(razaoEFantasia + "\n", 1, 8, 1);
                Elgin.ImpressaoSemAcentos("CNPJ: " + TrataString.FormataCnpj(Login.EmpresaRegistrada.nume_cnpj, false) + " - Inscrição Estadual: " +
                                    TrataString.FormataIeMt(Login.EmpresaRegistrada.nume_inscricao_estadual, false) + "\n", 1, 1, 0);
                Elgin.ImpressaoSemAcentos(enderecoTelefoneEmpresa + "\n", 1, 1, 0);
                Elgin.ImpressaoSemAcentos("----------------------------------------------------------------\n", 1, 1, 0);
            }
            else if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
            {
                if (imprimeTituloNFCe)
                {
                    // On the MP paths, the title is printed before the command string, unlike the
                    // ticket header, which sends its commands before any text.
                    MP2064.FormataTX("_________NFC-e_________\n", 3, 0, 1, 1, 1);
                }
                MP2064.ComandoTX(strCommandoLogo, strCommandoLogo.Length);
                // Names shorter than 40 characters are printed with a different first format
                // argument. The name has no trailing newline, so the next line begins with one.
                if (razaoEFantasia.Length < 40)
                {
                    MP2064.FormataTX(razaoEFantasia, 3, 1, 0, 0, 1);
                }
                else
                {
                    MP2064.FormataTX(razaoEFantasia, 1, 1, 0, 0, 1);
                }

                MP2064.FormataTX("\nCNPJ: " + TrataString.FormataCnpj(Login.EmpresaRegistrada.nume_cnpj, false) + " - Inscrição Estadual: " +
                                 TrataString.FormataIeMt(Login.EmpresaRegistrada.nume_inscricao_estadual, false) + "\n", 1, 0, 0, 0, 0);
                MP2064.FormataTX(enderecoTelefoneEmpresa + "\n", 1, 0, 0, 0, 0);
                MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0); //64 a 65 caracteres sempre
            }
            else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
            {
                if (imprimeTituloNFCe)
                {
                    MP2032.FormataTX("_________NFC-e_________\n", 3, 0, 1, 1, 1);
                }
                MP2032.ComandoTX(strCommandoLogo, strCommandoLogo.Length);
                if (razaoEFantasia.Length < 40)
                {
                    MP2032.FormataTX(razaoEFantasia, 3, 1, 0, 0, 1);
                }
                else
                {
                    MP2032.FormataTX(razaoEFantasia, 1, 1, 0, 0, 1);
                }

                MP2032.FormataTX("\nCNPJ: " + TrataString.FormataCnpj(Login.EmpresaRegistrada.nume_cnpj, false) + " - Inscrição Estadual: " +
                                 TrataString.FormataIeMt(Login.EmpresaRegistrada.nume_inscricao_estadual, false) + "\n", 1, 0, 0, 0, 0);
                MP2032.FormataTX(enderecoTelefoneEmpresa + "\n", 1, 0, 0, 0, 0);
                MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0); //64 a 65 caracteres sempre
            }
        }

        /// <summary>
        /// Prints a closing separator and a system footer line of at most 65 characters, dropping
        /// to shorter variants as the rule below describes.
        /// </summary>
        public static void ImprimeRodapeValrazo(string modeloImpressora)
        {
            //tamanho maximo 65 caracteres
            var strRodapeValrazo = Login.NomeSistema + " Titanium   -  (00)0000-0000  - www.vertexsoftware.example";
            // The first fallback applies when the text is over 65 characters or the model contains
            // "SWEDA". The second, without the phone, applies when it is still over 65 or the
            // system name contains "SyvoVio".
            if (strRodapeValrazo.Length > 65 || modeloImpressora.Contains("SWEDA"))
            {
                strRodapeValrazo = Login.NomeSistema + " Titanium (00)0000-0000 www.vertexsoftware.example";
            }

            if (strRodapeValrazo.Length > 65 || Login.NomeSistema.Contains("SyvoVio"))
            {
                strRodapeValrazo = Login.NomeSistema + " Titanium  www.vertexsoftware.example";
            }

            // x is half the spare width of the 65-character line, computed with integer division
            // before rounding. A 45-character text gives (65 - 45) / 2 = 10.
            var x = (int)Math.Round((double)((65 - strRodapeValrazo.Length) / 2), 0);
            strRodapeValrazo.PadLeft(x, ' ');

            if (modeloImpressora.Contains("ELGIN"))
            {
                Elgin.ImpressaoSemAcentos("================================================================\n", 1, 1, 0);
                // Only this path trims the text, adds two extra blank lines and advances the
                // paper. The MP paths print the footer as built, with no paper feed.
                Elgin.ImpressaoSemAcentos(strRodapeValrazo.Trim() + "\n\n\n", 1, 1, 0);

                Elgin.AvancaPapel(2);
            }
            else if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
            {
                MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                MP2064.FormataTX(strRodapeValrazo + "\n", 1, 0, 0, 0, 0);
            }
            else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
            {
                MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                MP2032.FormataTX(strRodapeValrazo + "\n", 1, 0, 0, 0, 0);
            }
        }
    }
}
