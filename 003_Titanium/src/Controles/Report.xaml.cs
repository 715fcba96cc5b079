/*
 * Window that prepares a report and then either shows it, exports it to PDF, or prints it. The
 * constructor points non-local reports at the configured MySQL server through ODBC. It then fills
 * the common header parameters: user, system version, company address, city/state and logo path. A
 * company parameter can blank the company values, but a DANFE always gets them. Landscape reports
 * ask the user whether to view or print. Printing temporarily makes the target printer the Windows
 * default and restores the previous default afterwards, even when printing fails. Memory
 * collection runs at the end of every path.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using Titanium.Utilitarios;
using CrystalDecisions.Shared;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para Report.xaml
    /// </summary>
    public partial class Report
    {
        /// <summary>
        /// The report passed to the constructor, kept for the window's lifetime.
        /// </summary>
        public RelatorioBase Relatorio;
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")] public static extern int ShellExecuteA(int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);
        public Report(RelatorioBase relatorio, bool exibeRelatorio, bool capaOsAnac = false, string nomeImpressoraDestino = "", bool ehDanfe = false, string arquivoPdfSalvar = "", short numeroCopias = 1)
        {
            InitializeComponent();

            Relatorio = relatorio;

            ReportViewer.Owner = GetWindow(this);
            Title = Login.NomeSistema + " Titanium " + Login.VersaoSistema +
                    " - Gerenciador de Relatórios - " + relatorio.Titulo;

            // Local-source reports keep their own data and get no connection change. The others
            // use port 3306 with the configured server, database and credentials.
            if (!relatorio.FonteDeDadosLocal)
            {
                // Mudança para o relatório se conectar a base de dados de acordo com o settings
                relatorio.ClasseRelatorio.DataSourceConnections[0].SetConnection(@"Driver={MySQL ODBC 5.3 ANSI Driver};Server=" + Settings.Default.enderecoBanco + ";Port=3306;", Settings.Default.nomeBanco, Login.UserBanco, Login.PasswordBanco);
            }


            relatorio.DefineParametro("nomeUsuario", Login.UsuarioRegistrado.nome_usuario);
            // Keeps the version text before its first lowercase "d" and turns a leading "Versão "
            // into "v".
            relatorio.DefineParametro("versaoSistema", Login.NomeSistema + " Titanium " + Login.VersaoSistema.Split('d')[0].Replace("Versão ", "v"));

            // The ";" default keeps the name;address shape of enderecoEmpresa even when company
            // data is omitted. In that case city and logo are passed as empty strings.
            string enderecoEmpresa = ";", cidadeUfEmpresa = "", caminhoLogo = "";
            var empresa = Login.EmpresaRegistrada;

            // A DANFE always gets company data. Other reports get it unless the company parameter
            // for omitting it is "S".
            if (ehDanfe || GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_OMITIR_DADOS_DA_EMPRESA_NOS_RELATORIOS_SN) != "S")
            {
                // The cover option uses a configured company name in place of nome_fantasia.
                enderecoEmpresa = (capaOsAnac ? GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_NOME_EMPRESA_CAPA_OS_ANAC) : empresa.nome_fantasia) + ";";
                enderecoEmpresa += empresa.ende_logradouro;
                enderecoEmpresa += empresa.ende_numero != "" ? ", " + empresa.ende_numero : "";
                enderecoEmpresa += string.IsNullOrWhiteSpace(empresa.ende_bairro) ? "" : " - " + empresa.ende_bairro;

                if (empresa.sistema_municipio != null)
                {
                    cidadeUfEmpresa = empresa.sistema_municipio.nome_municipio.ToUpper() + "/" + empresa.sistema_municipio.esta_municipio;
                }
                enderecoEmpresa += "\n" + cidadeUfEmpresa;
                // Expects a CEP of at least eight characters. For example, "12345678" becomes " -
                // CEP 12.345-678".
                enderecoEmpresa += !string.IsNullOrWhiteSpace(empresa.ende_cep) ? " - CEP " + empresa.ende_cep.Substring(0, 2) + "." + empresa.ende_cep.Substring(2, 3) + "-" + empresa.ende_cep.Substring(5, 3) : "";
                enderecoEmpresa += "\n";

                // Primary and cellular numbers are formatted and joined by " / ". The secondary
                // number is added unformatted, and only when the primary or the cellular number is
                // missing. With all three present, the line is "Fone: P / C"; with primary and
                // secondary only, it is "Fone: P / S".
                if (string.IsNullOrEmpty(empresa.fone_primario + empresa.fone_secundario + empresa.fone_celular) == false)
                {
                    enderecoEmpresa += "Fone: ";
                    if (string.IsNullOrEmpty(empresa.fone_primario) == false)
                    {
                        enderecoEmpresa += TrataString.FormataTelefone(empresa.fone_primario) + (string.IsNullOrEmpty(empresa.fone_celular) == false ? " / " : "");
                    }
                    if (string.IsNullOrEmpty(empresa.fone_celular) == false)
                    {
                        enderecoEmpresa += $"{TrataString.FormataTelefone(empresa.fone_celular)}";
                    }
                    if (string.IsNullOrEmpty(empresa.fone_secundario) == false)
                    {
                        if (string.IsNullOrEmpty(empresa.fone_primario) || string.IsNullOrEmpty(empresa.fone_celular))
                        {
                            enderecoEmpresa += " / " + empresa.fone_secundario;
                        }
                    }
                }

                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_IMPRIMIR_CNPJ_E_INSCRICAO_ESTADUAL_NO_CABECALHO_DOS_RELATORIOS_SN) == "S")
                {
                    // The separator before CNPJ depends on the e-mail: a newline without one, " -
                    // " with one. In the second case the e-mail then follows on the same line.
                    enderecoEmpresa += string.IsNullOrEmpty(Login.EmpresaRegistrada.mail_empresa) ? "\n" : " - ";
                    if (string.IsNullOrEmpty(empresa.nume_cnpj) == false)
                    {
                        enderecoEmpresa += "CNPJ:" + TrataString.FormataCnpj(empresa.nume_cnpj, false);
                    }
                    if (string.IsNullOrEmpty(empresa.nume_inscricao_estadual) == false)
                    {
                        enderecoEmpresa += " INSC.ESTADUAL: " + empresa.nume_inscricao_estadual;
                    }
                }

                if (string.IsNullOrEmpty(Login.EmpresaRegistrada.mail_empresa) == false)
                {
                    enderecoEmpresa += " e-mail: " + Login.EmpresaRegistrada.mail_empresa;
                }

                // The cover option takes its logo from a company parameter. Otherwise the system
                // logotype path is used.
                caminhoLogo = capaOsAnac ? GerenciadorParametros.ObterParametro(empresa, Parametros.E_CAMINHO_IMAGEM_LOGOTIPO_OS_ANAC) : Login.PastaArquivoImagemLogotipo;
            }

            relatorio.DefineParametro("enderecoEmpresa", enderecoEmpresa);
            relatorio.DefineParametro("cidadeUfEmpresa", cidadeUfEmpresa);
            relatorio.DefineParametro("caminhoLogo", caminhoLogo);

            // Only a landscape report asks. Any answer other than VISUALIZAR goes to the PDF
            // export when a file path was given, and otherwise to printing.
            if (exibeRelatorio && relatorio.ClasseRelatorio.PrintOptions.PaperOrientation == PaperOrientation.Landscape)
            {
                exibeRelatorio = MensagemAlerta.Pergunta("O que deseja fazer com o Relatório ?", CorFundo.LARANJA, BotoesVisiveis.VISUALIZAR_IMPRIMIR, 0) == BotaoSelecao.VISUALIZAR;
            }

            if (exibeRelatorio)
            {
                int pageContentWidth = relatorio.ClasseRelatorio.PrintOptions.PageContentWidth;
                int pageContentHeight = relatorio.ClasseRelatorio.PrintOptions.PageContentHeight;
                try
                {
                    // A report whose ToString text contains "80mm" or "Etiqueta" keeps its own
                    // paper size. All other reports are forced to A4, and a failure there is
                    // ignored.
                    if (!relatorio.ClasseRelatorio.ToString().Contains("80mm") && !relatorio.ClasseRelatorio.ToString().Contains("Etiqueta"))
                    {
                        relatorio.ClasseRelatorio.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        relatorio.ClasseRelatorio.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA4;
                    }
                }
                catch (Exception)
                {
                    // Nao mostra mensagem se der erro, pois nao eh funcional
                }

                // Portrait reports open at 120% zoom. Landscape reports keep the viewer's default
                // zoom.
                if (relatorio.ClasseRelatorio.PrintOptions.PaperOrientation != PaperOrientation.Landscape)
                {
                    ReportViewer.ViewerCore.Zoom(120);
                }
                MensagemStatus.LimpaMensagemStatus();

                // The parameter info is given before the report source, and the window is shown
                // modeless.
                ReportViewer.ViewerCore.ParameterFieldInfo = relatorio.Parametros;
                ReportViewer.ViewerCore.ReportSource = relatorio.ClasseRelatorio;
                Show();
            }
            else if (!string.IsNullOrEmpty(arquivoPdfSalvar))
            {
                try
                {
                    // Export errors are swallowed, and the status message is cleared either way.
                    relatorio.ClasseRelatorio.ExportToDisk(ExportFormatType.PortableDocFormat, arquivoPdfSalvar);
                }
                catch (Exception)
                {
                }
                MensagemStatus.LimpaMensagemStatus();
            }
            else
            {
                // Trecho de código de como fazer via API imprimir em outra impressora que não a default
                try
                {
                    // Eh necessario congigurar a impressora no windows como default, para pegar WYSIWYG
                    string impressoraDefaultMaquina;
                    // PrintDocument reads the current machine default printer so it can be
                    // restored in the finally block below.
                    using (PrintDocument doc = new PrintDocument())
                    {
                        impressoraDefaultMaquina = doc.PrinterSettings.PrinterName;
                        if (impressoraDefaultMaquina != nomeImpressoraDestino)
                        {
                            // Seta impressora passada como parametro como sendo a default
                            myPrinters.SetDefaultPrinter(nomeImpressoraDestino);
                        }
                        // Prints numeroCopias copies, uncollated, from page 1 to 999.
                        try
                        {
                            // Insere a impressora que deverá imprimir o Relatório
                            relatorio.ClasseRelatorio.PrintOptions.PrinterName = nomeImpressoraDestino;

                            // Imprime e retorna a impressora para estado default, caso seja diferente
                            relatorio.ClasseRelatorio.PrintToPrinter(numeroCopias, false, 1, 999);
                        }
                        finally
                        {
                            if (impressoraDefaultMaquina != nomeImpressoraDestino)
                            {
                                // Retorna para impressora default
                                myPrinters.SetDefaultPrinter(impressoraDefaultMaquina);
                            }
                        }
                        // Only portrait reports are disposed after printing.
                        if (relatorio.ClasseRelatorio.PrintOptions.PaperOrientation != PaperOrientation.Landscape)
                        {
                            relatorio.ClasseRelatorio.Dispose();
                        }
                    }

                    MensagemStatus.LimpaMensagemStatus();
                }
                catch (Exception ex)
                {
                    // Any failure, including from the printer switch, is shown with hints about
                    // the printer being online and sharing being active.
                    ExcecaoValrazo.mostrarMensagem("Falha ao imprimir em " + nomeImpressoraDestino + "\n", new List<string>()
                                                                                   {
                                                                                       "Verifique se a Impressora está On Line.",
                                                                                       "Se for impressora Compartilhada, verifique se o compartilhamento está ativo."
                                                                                   }, ex, false);
                }
            }

            GerenciadorMemoria.ColetaLixo();
        }

        /// <summary>
        /// Escape closes the window.
        /// </summary>
        private void Report_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        /// P/Invoke to the Windows SetDefaultPrinter API. Its bool result is ignored by the callers
        /// shown, and SetLastError lets the error code be read after a failure.
        /// </summary>
        public static class myPrinters
        {
            [DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter", CharSet = CharSet.Auto, SetLastError=true)] 
            public static extern bool SetDefaultPrinter(string Name);
        }
    }
}
