/*
 * Keeps the desktop program up to date and prepares its shared working folder. AutoUpdate checks a
 * per-day marker file and, on a background worker, compares the shared folder's .rar with the
 * local executable; when the shared copy is older, it asks the remote server for the package's
 * date and size. On completion it downloads the package, checks its size, copies it into the
 * shared "Atualizacao" folder and hands off to ExecutaAtualizacaoLocal, which extracts it into the
 * ClickOnce update location and starts setup.exe elevated before exiting. ChecarArquivosComuns
 * must succeed first, because it sets Login.PastaArquivosComunsValrazo, which AutoUpdate needs.
 * VerificaVersoesNaRede separately reads the expected version from the client record.
 */
using Titanium.Utilitarios;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.IO;
using Titanium.Utilitarios.FtpWeb;
using System.Deployment.Application;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Titanium.Controles;
using System.Net;

namespace Titanium
{
    public class GerenciadorAtualizacao
    {
        #region Atributos

        /// <summary>
        /// When the database address contains "REDIRECTME" in any case, this becomes "/" + the
        /// upper-cased database name + "//" and is placed between the AutoUpdate folder and the
        /// file name in the download URL. Otherwise it adds nothing. Static initializers read
        /// Settings once, so later setting changes are not picked up.
        /// </summary>
        private static string NomeRedirectme = Settings.Default.enderecoBanco.ToUpper().Contains("REDIRECTME") ? "/" + Settings.Default.nomeBanco.ToUpper() + "//" : "";
        /// <summary>
        /// Keeps only the part of the process name before the first dot, e.g. "Prog.vshost" gives
        /// "Prog", so the executable and package names ignore such suffixes.
        /// </summary>
        private static string ProgramaAtual = Process.GetCurrentProcess().ProcessName.Split('.')[0];
        /// <summary>
        /// The LastWriteTime of this executable is the local version timestamp in every date
        /// comparison below.
        /// </summary>
        private static FileInfo ArquivoExecutavelLocal = new FileInfo(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\" + ProgramaAtual + ".exe");

        /// <summary>
        /// The same package name is used for the remote URL, the shared folder and the temp folder.
        /// </summary>
        private static string NomeArquivoRar = Process.GetCurrentProcess().ProcessName.Split('.')[0] + ".rar";
        /// <summary>
        /// After a successful download, the completion handler in AutoUpdate looks for the package
        /// in this folder.
        /// </summary>
        private static readonly string PastaTempLocal = Environment.GetEnvironmentVariable("TMP");

        /// <summary>
        /// Rebuilt on every AutoUpdate call and read by ExisteAtualizacaoPribenix and the download
        /// dialog, so it must be set before either runs.
        /// </summary>
        private static string PathArquivoRarPribenix;

        /// <summary>
        /// Set only by AutoUpdate. If ExecutaAtualizacaoLocal runs while this is still null,
        /// Directory.Exists returns false, so the method reports the .rar as missing.
        /// </summary>
        private static string PastaServidorLocal;
        private static FileInfo InfoArquivoRarServidorLocal;


        public static Window Owner { get; set; }

        #endregion

        /// <summary>
        /// The version in a folder name is the digits after its first "_", e.g. "Programa_1_0_0_10" gives 10010; 0
        /// when there is none.
        /// </summary>
        private static double VersaoDaPasta(string pasta)
        {
            double versao;
            // With no underscore, the empty string fails to parse and versao stays 0, so such
            // entries sort last in the descending order used by ExecutaAtualizacaoLocal.
            double.TryParse(pasta.Contains("_") ? pasta.Substring(pasta.IndexOf("_")).Replace("_", "") : "", out versao);
            return versao;
        }

        /// <summary>
        /// Returns at once; the network check runs on a worker thread and installation happens in
        /// the completion handler. The value "DriveTPS" selects a different remote folder without
        /// the redirect segment; any other value uses the AutoUpdate folder.
        /// </summary>
        public static void AutoUpdate(string origemAtualizacao = "AutoUpdate")
        {
            PathArquivoRarPribenix = "http://atualizacao.example:8080/AutoUpdate/" + NomeRedirectme + NomeArquivoRar;
            if (origemAtualizacao == "DriveTPS")
                PathArquivoRarPribenix = "http://atualizacao.example:8080/DriveTPS/" + NomeArquivoRar;

            // Without a common folder from ChecarArquivosComuns, no update is attempted and the
            // static paths keep their previous values.
            if (string.IsNullOrEmpty(Login.PastaArquivosComunsValrazo))
                return;

            PastaServidorLocal = Path.Combine(Login.PastaArquivosComunsValrazo, "Atualizacao");
            InfoArquivoRarServidorLocal = new FileInfo(PastaServidorLocal + @"\" + NomeArquivoRar);


            // Only the value "S" blocks the remote check; empty or any other value allows it.
            var downloadRarPribenix = GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.C_BLOQUEAR_ATUALIZACAO_AUTOMATICA_SN) != "S";


            // Marker file whose first line is "date|access point"; it is written in DoWork before
            // the remote check.
            string arquivoProcessando = Path.Combine(Login.PastaArquivosComunsValrazo, "Log", Login.NomeSistema + "_AutoUpdateEmAndamento.log");

            // A marker from today written by another access point makes this station skip the
            // remote check, so one station per day fetches the package into the shared folder. A
            // marker from an earlier day or from this station does not block.
            if (downloadRarPribenix && File.Exists(arquivoProcessando))
            {
                var arquivo = new StreamReader(arquivoProcessando);
                var dataHoraPaa = arquivo.ReadLine();
                if (!string.IsNullOrEmpty(dataHoraPaa))
                {
                    var dataHora = dataHoraPaa;
                    var NomePontoDeAcesso = Login.PontoDeAcesso.nome_ponto_de_acesso;
                    // A line without "|" is only a date and is compared with this station's own
                    // name, so it never blocks.
                    if (dataHoraPaa.Contains("|"))
                    {
                        dataHora = dataHoraPaa.Split('|')[0];
                        NomePontoDeAcesso = dataHoraPaa.Split('|')[1];
                    }

                    var dataAtu = DateTime.MinValue;
                    // An unparsable date leaves MinValue, which never equals today, so it does not
                    // block.
                    DateTime.TryParse(dataHora, out dataAtu);
                    if (dataAtu == DateTime.Today && NomePontoDeAcesso != Login.PontoDeAcesso.nome_ponto_de_acesso)
                        downloadRarPribenix = false;
                }
                arquivo.Close();
                // A marker with an empty first line is removed so it does not linger.
                if (string.IsNullOrEmpty(dataHoraPaa))
                    GerenciadorArquivos.DeletarArquivo(arquivoProcessando);
            }

            var resultado = "";

            // DoWork runs on a pool thread. RunWorkerCompleted returns to the UI thread's context
            // when started from one, which the modal download dialog needs. The captured resultado
            // passes the outcome between them.
            var bw = new BackgroundWorker { WorkerReportsProgress = true };
            var downUpd = new GerenciadorAtualizacao();

            bw.DoWork += (o, args) =>
            {
                resultado = "";
                if (downloadRarPribenix)
                {
                    // Windows time zone id. Both timestamps go through the same conversion, so
                    // their order matches the order of the UTC instants.
                    var infoPribenix = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");
                    var dataAtualizacaoServidorLocal = TimeZoneInfo.ConvertTimeFromUtc(InfoArquivoRarServidorLocal.LastWriteTime.ToUniversalTime(), infoPribenix);
                    var dataAtualizacaoLocal = TimeZoneInfo.ConvertTimeFromUtc(ArquivoExecutavelLocal.LastWriteTime.ToUniversalTime(), infoPribenix);
                    // The remote check runs only when the shared .rar is older than the local
                    // executable, e.g. rar at 09:00 and exe at 10:00. A missing .rar reports the
                    // FileInfo default time, which is older, so it is also checked.
                    if (dataAtualizacaoServidorLocal < dataAtualizacaoLocal)
                    {
                        // Written before the HTTP request, so other stations starting later today
                        // skip their own request.
                        GerenciadorArquivos.GravarArquivoTxt(DateTime.Today.ToShortDateString() + "|" + Login.PontoDeAcesso.nome_ponto_de_acesso, arquivoProcessando);
                        resultado = downUpd.ExisteAtualizacaoPribenix();
                    }
                }
            };

            bw.ProgressChanged += (o, args) =>
            {
            };

            // A DoWork that skipped the check or failed leaves resultado empty, which leads to the
            // else branch.
            bw.RunWorkerCompleted += (b, c) =>//Ao finalizar
            {
                if (resultado.Contains("Atualização disponível"))
                {
                    int sizeRar;
                    // The size is the last space-separated token of the success message, e.g. "...
                    // 15728640" gives 15728640. A missing Content-Length leaves an empty token, so
                    // sizeRar stays 0.
                    int.TryParse(resultado.Split(' ').Last(), out sizeRar);

                    // Modal dialog; execution waits here until the download window closes.
                    var downloadAtu = new GerenciadorDownload(PathArquivoRarPribenix, NomeArquivoRar, "Download do Pacote de atualizações");
                    downloadAtu.ShowDialog();
                    if (downloadAtu.Resultado.Contains("Sucesso"))
                    {
                        var arquivoRarTemp = Path.Combine(PastaTempLocal, NomeArquivoRar);
                        var arquivoRarInfoTemp = new FileInfo(PastaTempLocal + @"\" + NomeArquivoRar);
                        var tamanhoArquivoRarTemp = arquivoRarInfoTemp.Exists ? arquivoRarInfoTemp.Length : 0;
                        // A size mismatch ends the run with no copy and no install attempt.
                        if (sizeRar == tamanhoArquivoRarTemp) //Certifica que o download foi feito corretamente.
                        {
                            //Make a copy of rar in Server Local to .old
                            GerenciadorArquivos.CopiarArquivo(Path.Combine(PastaServidorLocal, NomeArquivoRar), Path.Combine(PastaServidorLocal, ProgramaAtual + ".old"), true);

                            //Copia o rar para o Server Local
                            if (GerenciadorArquivos.CopiarArquivo(arquivoRarTemp, Path.Combine(PastaServidorLocal, NomeArquivoRar), true))
                            {
                                // Shows error messages, since the user has just been through the
                                // download dialog.
                                ExecutaAtualizacaoLocal(true);
                            }
                        }
                    }
                }
                else
                {
                    // Covers "already up to date", any failure text and the skipped check. It
                    // still tries, silently, to install a package another station may already have
                    // placed in the shared folder.
                    ExecutaAtualizacaoLocal(false);
                }
            };
            // Starts the worker; AutoUpdate returns before any result exists.
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Sends a HEAD request for the package and compares its Last-Modified date with the local
        /// executable. It returns one of four messages, and AutoUpdate tests the first with
        /// Contains and parses its trailing size. Any exception, including the WebException that
        /// GetResponse throws for an HTTP error status or a bad date, becomes the
        /// connection-failure message.
        /// </summary>
        public string ExisteAtualizacaoPribenix()
        {
            var infoPribenix = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");
            var dataAtualizacaoLocal = TimeZoneInfo.ConvertTimeFromUtc(ArquivoExecutavelLocal.LastWriteTime.ToUniversalTime(), infoPribenix);
            string tamanhoArquivo;
            DateTime dataAtualizacaoServidor;
            DateTime dataAtualizacaoServidorFuso;
            try
            {
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(PathArquivoRarPribenix);
                req.Method = "HEAD";
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    tamanhoArquivo = resp.Headers["Content-Length"];
                    var ultimaAlteracao = resp.Headers["Last-Modified"];
                    if (!string.IsNullOrEmpty(ultimaAlteracao))
                    {
                        // DateTime.Parse turns an HTTP date ending in GMT into local time, so
                        // ToUniversalTime below recovers the UTC instant.
                        dataAtualizacaoServidor = DateTime.Parse(ultimaAlteracao);
                    }
                    else
                    {
                        return "Falha ao obter Atualização";
                    }
                }

                dataAtualizacaoServidorFuso = TimeZoneInfo.ConvertTimeFromUtc(dataAtualizacaoServidor.ToUniversalTime(), infoPribenix);
            }
            catch (Exception)
            {
                return "Falha na Conexão. Não foi possível verificar atualizações disponíveis.";
            }

            if (dataAtualizacaoLocal < dataAtualizacaoServidorFuso)
            {
                // The date text follows the current culture and may contain spaces, which is why
                // the caller takes the size from the last token.
                return "Atualização disponível de " + dataAtualizacaoServidor + " " + tamanhoArquivo;
            }
            else
            {
                return "Já está atualizado com a Versão mais recente.";
            }
        }

        /// <summary>
        /// Installs from the shared .rar when it is newer than the local executable. On success the
        /// process exits; every other path returns false. exibeMensagemErro decides whether
        /// failures are shown to the user.
        /// </summary>
        public static bool ExecutaAtualizacaoLocal(bool exibeMensagemErro)
        {
            var rarOk = Directory.Exists(PastaServidorLocal) && File.Exists(Path.Combine(PastaServidorLocal, NomeArquivoRar));

            if (!rarOk)
            {
                if (exibeMensagemErro)
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", erro ao tentar acessar o arquivo " + NomeArquivoRar + " na pasta :\n" + PastaServidorLocal + @"\" + NomeArquivoRar);
                return false;
            }

            // Re-created because the .rar may have just been overwritten by AutoUpdate, and a
            // FileInfo made earlier could still report the old timestamp.
            InfoArquivoRarServidorLocal = new FileInfo(PastaServidorLocal + @"\" + NomeArquivoRar);

            string arquivoProcessando = Path.Combine(Login.PastaArquivosComunsValrazo, "Log", Login.NomeSistema + "_AutoUpdateEmAndamento.log");

            var infoPribenix = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");
            var dataAtualizacaoServidorLocal = TimeZoneInfo.ConvertTimeFromUtc(InfoArquivoRarServidorLocal.LastWriteTime.ToUniversalTime(), infoPribenix);
            var dataAtualizacaoLocal = TimeZoneInfo.ConvertTimeFromUtc(ArquivoExecutavelLocal.LastWriteTime.ToUniversalTime(), infoPribenix);

            // A version string without a dot skips installing and takes the else branch, like a
            // shared .rar that is not newer.
            if (dataAtualizacaoServidorLocal > dataAtualizacaoLocal && Login.VersaoSistema.Contains("."))
            {
                string caminhoLocalSetup;
                caminhoLocalSetup = Environment.GetEnvironmentVariable("TMP");
                // CurrentDeployment throws when the program is not ClickOnce-deployed. This call
                // is outside any try, so the exception reaches the caller.
                string diretorioInstalacao = ApplicationDeployment.CurrentDeployment.UpdateLocation.ToString();
                int posInicial = diretorioInstalacao.LastIndexOf("///") + 3;
                int posFinal = diretorioInstalacao.LastIndexOf("/") + 1;
                caminhoLocalSetup = diretorioInstalacao.Substring(posInicial, posFinal - posInicial);

                try
                {
                    // Extracts the shared package over the folder that setup.exe is later started
                    // from.
                    GerenciadorArquivos.DescompactarArquivoRarZip(Path.Combine(PastaServidorLocal, NomeArquivoRar), caminhoLocalSetup);
                }
                catch (Exception)
                {
                    if (exibeMensagemErro)
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não foi possível Descompactar a atualização (.rar) na pasta " + caminhoLocalSetup);
                    return false;
                }

                double versaoAtualizadaNoRar = 0;
                // Entries are full paths whose text contains the program name in any case. The
                // highest folder version comes first, and ties go by path in descending order.
                var arquivosRarNaPasta = Directory.GetFileSystemEntries(Path.Combine(caminhoLocalSetup, "Application Files")).Where(p => p.ToUpper().Contains(ProgramaAtual.ToUpper())).OrderByDescending(VersaoDaPasta).ThenByDescending(q => q.ToString());

                // If the newest folder's version is at or below the installed one, e.g. 10012
                // against 10012, nothing is installed. With no entries, or none with an
                // underscore, this check is skipped and installation goes ahead.
                if (arquivosRarNaPasta.Count() > 0 && arquivosRarNaPasta.First().Contains("_"))
                {
                    versaoAtualizadaNoRar = VersaoDaPasta(arquivosRarNaPasta.First());
                    if (versaoAtualizadaNoRar <= Login.VersaoInstaladaNaEstacao)
                        return false;
                }

                // Upper-cased "database_SYSTEM_COMPUTER.LOG", with accents removed from the
                // computer name.
                var arquivoLogTitanium = Settings.Default.nomeBanco.ToUpper() + "_" + Login.NomeSistema.ToUpper() + "_" + SystemInformation.ComputerName.RemoveAcentos().ToUpper() + ".LOG";

                try
                {
                    // If the remote log cannot be deleted, the install is abandoned without a
                    // message, even when exibeMensagemErro is true.
                    FtpWeb.DeletarArquivo("ACESSOCLI/" + arquivoLogTitanium);
                }
                catch (Exception)
                {
                    return false;
                }

                try
                {
                    var processoInfo = new ProcessStartInfo();
                    processoInfo.FileName = Path.Combine(caminhoLocalSetup, "setup.exe");
                    processoInfo.UseShellExecute = true;
                    // The "runas" verb needs UseShellExecute and raises the elevation prompt. If
                    // the user declines, Process.Start throws, which the catch below turns into a
                    // message.
                    processoInfo.Verb = "runas";
                    processoInfo.Arguments = " ";
                    processoInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    GerenciadorArquivos.DeletarArquivo(arquivoProcessando); //Exclui o AutoVerifUpdate pois se a execução do Titanium.exe der erro a atualização nunca será feita ???
                    Process.Start(processoInfo);
                    // Ends this process with exit code 0 right after setup starts, so the caller
                    // never sees a return value on this path.
                    Environment.Exit(00);
                }
                catch (Exception)
                {
                    if (exibeMensagemErro)
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não foi possível instalar a atualização");
                    return false;
                }
            }
            else //Arquivo rar na pasta local menor que o instalado.
            {
                // Clearing the marker lets other stations run their own check today.
                GerenciadorArquivos.DeletarArquivo(arquivoProcessando);
                if (exibeMensagemErro)
                {
                    var msg = "O " + Login.NomeSistema + " Titanium já está atualizado (" + dataAtualizacaoLocal + ")";
                    if (dataAtualizacaoServidorLocal.EstaNullOuMinValue())
                        msg += " não foi possível pegar a hora do arquivo .rar";
                    else
                        msg += " > " + dataAtualizacaoServidorLocal;
                    System.Windows.MessageBox.Show(msg);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the version text recorded for the current software in the client record, or ""
        /// when there is no record. The connection test runs only when no record is loaded; the
        /// record is read again afterwards.
        /// </summary>
        public static string VerificaVersoesNaRede()
        {
            if (Login.ClienteValrazo == null && Login.TestaConexaoClienteValrazo() == "-1")
            {
                MensagemAlerta.Exibe("Não foi possível conectar ao banco de dados\n" + Settings.Default.nomeBanco.ToUpper(), Titanium.Controles.CorFundo.LARANJA);
                return "";
            }

            var versaoNaRede = "";
            if (Login.ClienteValrazo != null) //Registro do cliente
            {
                versaoNaRede = Login.ClienteValrazo.nume_versao_instalada ?? "";
                // Each known software code has its own column; any other code keeps
                // nume_versao_instalada.
                if (Login.CodigoSoftware == (int)CodigoSoftware.CONTACERTA)
                    versaoNaRede = Login.ClienteValrazo.nume_versao_contacerta ?? "";
                else if (Login.CodigoSoftware == (int)CodigoSoftware.TPS)
                    versaoNaRede = Login.ClienteValrazo.nume_versao_personal ?? "";
                else if (Login.CodigoSoftware == (int)CodigoSoftware.GDOC)
                    versaoNaRede = Login.ClienteValrazo.nume_versao_gdoc ?? "";
                else if (Login.CodigoSoftware == (int)CodigoSoftware.DRIVE_GOURMET)
                    versaoNaRede = Login.ClienteValrazo.nume_versao_gourmet ?? "";
            }

            double versaoAtualizadaNaRede = 0;
            if (versaoNaRede.Contains('.'))
                double.TryParse(versaoNaRede.Replace(".", ""), out versaoAtualizadaNaRede);
            if (versaoAtualizadaNaRede > 0)
                Login.VersaoAtualizadaNaRede = versaoAtualizadaNaRede;

            return versaoNaRede;
        }

        /// <summary>
        /// Resolves and creates the common folder tree, then deletes stale NF-e and billing files
        /// and clears image paths or parameters that point to missing files. It returns "Ok" or a
        /// warning text for the caller to show.
        /// </summary>
        public static string ChecarArquivosComuns()
        {
            var pastaArquivosComuns = GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.C_PASTA_ARQUIVOS_COMUNS_VALRAZO);
            // The "BKP" login goes on even with no configured folder.
            if (string.IsNullOrEmpty(pastaArquivosComuns) && Login.UsuarioRegistrado.logi_usuario != "BKP")
            {
                // Clears any wait cursor before the warning is returned.
                Mouse.OverrideCursor = null;
                if (Login.VersaoSistema.Contains('.'))
                    return "ATENÇÃO !!! A Pasta ARQUIVOS_COMUNS_VALRAZO não foi informada nos Parâmetros da Empresa.";
                else
                    pastaArquivosComuns = @"C:\" + Login.NomeSistema.Replace("-", "").ToUpper() + "TITANIUM";
            }

            if (pastaArquivosComuns.Contains('/') || pastaArquivosComuns.Contains('*') || pastaArquivosComuns.Contains('&') || pastaArquivosComuns.Contains('?') || pastaArquivosComuns.Contains(','))
                return "ATENÇÃO !!! A Pasta ARQUIVOS_COMUNS_VALRAZO contém caracteres não permitidos: (* / ? , &) ...";

            // The redirect setup and dot-less versions always use the local default folder,
            // overriding the parameter.
            if (Settings.Default.enderecoBanco.ToUpper().Contains("REDIRECTME") || !Login.VersaoSistema.Contains('.'))
                pastaArquivosComuns = @"C:\" + Login.NomeSistema.Replace("-", "").ToUpper() + "TITANIUM";

            try
            {
                if (!Directory.Exists(pastaArquivosComuns))
                    Directory.CreateDirectory(pastaArquivosComuns);
                // Set only after the root exists; AutoUpdate and the rest of this method build
                // paths on it.
                Login.PastaArquivosComunsValrazo = pastaArquivosComuns;

                var pasta = Path.Combine(Login.PastaArquivosComunsValrazo, "Atualizacao");
                if (!Directory.Exists(pasta))
                    Directory.CreateDirectory(pasta);

                pasta = Path.Combine(Login.PastaArquivosComunsValrazo, "Imagens");
                if (!Directory.Exists(pasta))
                    Directory.CreateDirectory(pasta);

                pasta = Path.Combine(Login.PastaArquivosComunsValrazo, "Log");
                if (!Directory.Exists(pasta))
                    Directory.CreateDirectory(pasta);

                var pastaNFeNFCe = Path.Combine(Login.PastaArquivosComunsValrazo, "NFe");
                var pastaNota = Path.Combine(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_PASTA_ARQUIVOS_XML_NFE_NFCE));
                // The parameter wins only when it is set and differs from the common folder.
                if (!string.IsNullOrEmpty(pastaNota) && pastaNota != Login.PastaArquivosComunsValrazo)
                    pastaNFeNFCe = pastaNota;

                var nume_cnpj_insc_estadual = "";
                if (!string.IsNullOrEmpty(Login.EmpresaRegistrada.nume_cnpj))
                    nume_cnpj_insc_estadual = Login.EmpresaRegistrada.nume_cnpj;
                else if (!string.IsNullOrEmpty(Login.EmpresaRegistrada.nume_inscricao_estadual))
                    nume_cnpj_insc_estadual = Login.EmpresaRegistrada.nume_inscricao_estadual.RemoveNaoNumeros();
                // The configured NFe folder only gates this block; the folder cleaned is always
                // NFe plus the CNPJ, or the digits-only state registration, under the common
                // folder.
                if (!string.IsNullOrEmpty(nume_cnpj_insc_estadual) && Directory.Exists(pastaNFeNFCe))
                {
                    pastaNFeNFCe = Path.Combine(Login.PastaArquivosComunsValrazo, "NFe", nume_cnpj_insc_estadual);
                    if (Directory.Exists(pastaNFeNFCe))
                    {
                        var arquivoNFe = Path.Combine(pastaNFeNFCe, "nfe_lote.xml");
                        // Lot file from a previous day; one written today is kept.
                        if (File.Exists(arquivoNFe) && File.GetLastWriteTime(arquivoNFe) < DateTime.Today)
                            GerenciadorArquivos.DeletarArquivo(arquivoNFe);

                        if (Directory.Exists(Path.Combine(pastaNFeNFCe, "Erro")))
                        {
                            // Error and return entries last written before today are removed.
                            foreach (var arquivo in Directory.GetFileSystemEntries(Path.Combine(pastaNFeNFCe, "Erro")))
                            {
                                if (File.GetLastWriteTime(arquivo) < DateTime.Today)
                                    GerenciadorArquivos.DeletarArquivo(arquivo);
                            }
                        }

                        if (Directory.Exists(Path.Combine(pastaNFeNFCe, "Retorno")))
                        {
                            foreach (var arquivo in Directory.GetFileSystemEntries(Path.Combine(pastaNFeNFCe, "Retorno")))
                            {
                                if (File.GetLastWriteTime(arquivo) < DateTime.Today)
                                    GerenciadorArquivos.DeletarArquivo(arquivo);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // With the redirect address, an access failure is ignored and reported as "Ok".
                if (Settings.Default.enderecoBanco.ToUpper().Contains("REDIRECTME"))
                    return "Ok";
                else
                    return "ATENÇÃO !!! Não foi possível acessar a pasta:\n" + pastaArquivosComuns;
            }

            //Exclui títulos gerados para boletos de cobrança que ficam na pasta BoletosEmitidos há mais de um mês
            var pastaArqCobranca = Path.Combine(Login.PastaArquivosComunsValrazo, "Cobranca");
            if (Directory.Exists(pastaArqCobranca))
            {
                foreach (var cobranca in Directory.GetDirectories(pastaArqCobranca))
                {
                    var pastaBoletos = Path.Combine(cobranca, "BoletosEmitidos");
                    if (!Directory.Exists(pastaBoletos))
                        continue;

                    foreach (var pasta in Directory.GetDirectories(pastaBoletos))
                    {
                        foreach (var arquivo in Directory.GetFiles(pasta))
                        {
                            if (arquivo.Contains("_Vencto_"))
                            {
                                var data = arquivo.Substring(arquivo.IndexOf("_Vencto_") + 8, 10);
                                var dtVencto = DateTime.MinValue;
                                // The ten characters after "_Vencto_" are parsed in the current
                                // culture; names whose text does not parse are kept.
                                if (DateTime.TryParse(data, out dtVencto))
                                {
                                    if (dtVencto < DateTime.Today.AddDays(-30))
                                        GerenciadorArquivos.DeletarArquivo(arquivo);
                                }
                            }
                        }
                    }
                }
            }

            // Clears, on the in-memory user, image paths whose files no longer exist.
            if (!string.IsNullOrEmpty(Login.UsuarioRegistrado.path_imagem) && !File.Exists(Login.UsuarioRegistrado.path_imagem))
                Login.UsuarioRegistrado.path_imagem = null;
            if (!string.IsNullOrEmpty(Login.UsuarioRegistrado.path_fundo) && !File.Exists(Login.UsuarioRegistrado.path_fundo))
                Login.UsuarioRegistrado.path_fundo = null;

            Login.PastaArquivoImagemLogotipo = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_LOGOTIPO);
            // A database name containing "VALRAZO_SISTEMAS" always uses the image shipped beside
            // the executable.
            if (Settings.Default.nomeBanco.ToUpper().Contains("VALRAZO_SISTEMAS"))
                Login.PastaArquivoImagemLogotipo = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "LogoValrazoSISTEMAS.png");
            else if (!string.IsNullOrEmpty(Login.PastaArquivoImagemLogotipo) && !File.Exists(Login.PastaArquivoImagemLogotipo))
            {
                // A configured logo that is missing falls back to the same file name under the
                // Imagens folder, and to "" if that is also missing.
                Login.PastaArquivoImagemLogotipo = Path.Combine(Login.PastaArquivosComunsValrazo, "Imagens", GerenciadorArquivos.ObterNomeDoArquivo(Login.PastaArquivoImagemLogotipo));
                if (!File.Exists(Login.PastaArquivoImagemLogotipo))
                    Login.PastaArquivoImagemLogotipo = "";
            }

            var imagemFundoTelaVendasTPS = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_FUNDO_TELA_DE_VENDAS);
            // A configured background image that no longer exists is reset to empty, as are the
            // NFC-e and ticket images below.
            if (!string.IsNullOrEmpty(imagemFundoTelaVendasTPS) && !File.Exists(imagemFundoTelaVendasTPS))
                GerenciadorParametros.DefineParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_FUNDO_TELA_DE_VENDAS, "");

            var imagemNFCe = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_NFCE);
            if (!string.IsNullOrEmpty(imagemNFCe) && !File.Exists(imagemNFCe))
                GerenciadorParametros.DefineParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_NFCE, "");

            var imagemTicketTPS = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_TICKET);
            if (!string.IsNullOrEmpty(imagemTicketTPS) && !File.Exists(imagemTicketTPS))
                GerenciadorParametros.DefineParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_TICKET, "");

            return "Ok";
        }



        #region Deprecated
        public static void AutoUpdateFtp_SEM_USO()
        {
        }

        public bool BaixaAtualizacaoFtp_SEM_USO(bool exibeMensagemErro)
        {
            return true;
        }

        #endregion
    }
}
