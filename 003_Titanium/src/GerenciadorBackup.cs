/*
 * Makes compressed, password-protected MySQL backups and restores them, reporting each step
 * through TarefaAtual and its change event. The constructor resolves the temp folder, today's
 * backup file name and the mysqldump executable, and it must run first because the backup methods
 * depend on those values. ExecutaBackupSistemaArquivosLocal dumps the database and zips it twice,
 * and ExecutaBackupFTP builds on it to copy the result to a local folder, a network share or the
 * FTP server and to prune old copies. BackupAutomatico runs these steps in background workers,
 * using a log file of start and end times to limit how often the upload runs. File names, the
 * company name and the in-progress flag are static, so every instance shares them.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using MySql.Data.MySqlClient;
using Titanium.Utilitarios;
using Titanium.Utilitarios.FtpWeb;
using MessageBox = System.Windows.Forms.MessageBox;

#endregion

namespace Titanium
{
    /// <summary>
    /// Failures are returned as false, with the exception kept in ErroOcorrido, or shown in a
    /// message box directly. Callers must check the return value instead of catching exceptions.
    /// </summary>
    public class GerenciadorBackup
    {
        /// <summary>
        /// Temp folder taken from TMP. The constructor falls back to TEMP when TMP is empty.
        /// </summary>
        private static string PastaTmp = Environment.GetEnvironmentVariable("TMP");
        /// <summary>
        /// Full temp path of today's .BKZ file. It is static, so each new instance overwrites it
        /// for all instances.
        /// </summary>
        private static string PathNomeArquivoBKZ;
        /// <summary>
        /// File name only, in the form EMPRESA_ddMMyyyy.BKZ. The local backup, the FTP size check
        /// and pruning all use it to find today's file.
        /// </summary>
        private static string NomeArquivoBKZ;
        private readonly string NomeBancoDeDados;
        private readonly string EnderecoBancoDeDados;
        /// <summary>
        /// Upper-cased database name. It is used as the remote folder name and as the file name
        /// prefix.
        /// </summary>
        private static string Empresa;
        /// <summary>
        /// Retention threshold for the FTP folder. Once the listing reaches 180 or more entries,
        /// the oldest backup is deleted after each upload.
        /// </summary>
        private const int Dias = 180;
        /// <summary>
        /// Window that receives status text. The code casts it to Principal, so it must be that
        /// type.
        /// </summary>
        public static Window Owner;
        /// <summary>
        /// Set to true when a backup or restore starts and to false on most exit paths. It is
        /// shared across all instances.
        /// </summary>
        public static bool OperacaoBackupEmAndamento;
        /// <summary>
        /// Last error recorded by a failed operation. It may remain null when a method returns
        /// false after only showing a message box.
        /// </summary>
        public Exception ErroOcorrido;

        /// <summary>
        /// Path of the dump executable without its extension. This default stays in place if the
        /// constructor returns early.
        /// </summary>
        private string LocalMysqlDump = "mysqldump_para_backup";

        private string tarefaAtual;

        public string TarefaAtual
        {
            // The setter raises TarefaAtualModificada on every assignment, even when the text does
            // not change, so subscribers see every step.
            get => tarefaAtual;
            set
            {
                tarefaAtual = value;
                TarefaAtualModificada?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler TarefaAtualModificada;

        /// <summary>
        /// Any early return leaves NomeArquivoBKZ, PathNomeArquivoBKZ and LocalMysqlDump unset or
        /// stale. Later backups then fail or use the previous values.
        /// </summary>
        public GerenciadorBackup()
        {
            // Assigns both the instance field and the static Empresa from the same upper-cased
            // setting.
            NomeBancoDeDados = Empresa = Settings.Default.nomeBanco.ToUpper();
            EnderecoBancoDeDados = Settings.Default.enderecoBanco;

            // For the BKP user, the constructor replaces the database and FTP credentials held in
            // the static Login class. Every later connection in the process uses them.
            if (Login.UsuarioRegistrado != null &&
                Login.UsuarioRegistrado.logi_usuario != null && Login.UsuarioRegistrado.logi_usuario == "BKP")
            {
                Login.UserBanco = "root";
                Login.PasswordBanco = NomeBancoDeDados == "TELVEREL" ? "<SENHA_BANCO_1>" : "<SENHA_BANCO_2>";
                Login.SenhaFtpValrazo = "<SENHA_FTP>";
            }

            // TMP takes priority, and TEMP is consulted only when TMP is missing or empty.
            if (string.IsNullOrEmpty(PastaTmp))
            {
                PastaTmp = Environment.GetEnvironmentVariable("TEMP");
            }

            if (string.IsNullOrEmpty(PastaTmp))
            {
                MessageBox.Show(
                    "Atenção ! Variáveis de Ambiente TMP e TEMP não definidas.\nBackup interrompido.");
                return;
            }

            // For example, database setting "loja" gives LOJA_ plus today's day, month and
            // four-digit year, followed by .BKZ.
            NomeArquivoBKZ = Empresa.Trim() + "_" + (DateTime.Now.ToString("ddMMyyyy")) + ".BKZ" ;
            PathNomeArquivoBKZ = Path.Combine(PastaTmp, NomeArquivoBKZ);

            // A connection is opened only to read the server version, which decides which
            // mysqldump build to use.
            var myConnection =
                new MySqlConnection("server=" + Settings.Default.enderecoBanco +
                                    "; database=" + Settings.Default.nomeBanco + "; uid=" + Login.UserBanco + "; password=" +
                                    Login.PasswordBanco + "; port=" + Login.PortaMySqlServer);
            try
            {
                myConnection.Open();
            }
            catch (DbException e)
            {
                ExcecaoValrazo.mostrarMensagem("Erro ao conectar Banco de Dados",null, e, false);
                return;
            }

            // The version string chooses the binary: a version containing "5.1", such as 5.1.73,
            // uses mysqldump. Any other version uses mysqldump57 on a 64-bit system and
            // mysqldump57x86 otherwise. The binary must sit next to the executable.
            LocalMysqlDump = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), myConnection.ServerVersion.Contains("5.1") ? "mysqldump" : Login.Versao64Bits ? "mysqldump57" : "mysqldump57x86");
            myConnection.Close();

            // A missing executable only triggers a warning here. The dump step later fails when it
            // tries to start the process.
            if (!File.Exists(LocalMysqlDump + ".exe"))
            {
                MessageBox.Show(
                    "Atenção ! Componente Gerador de Backup não localizado.\n" +
                    LocalMysqlDump + ".exe");
            }
        }

        /// <summary>
        /// Each guard below returns silently: backups blocked by parameter, an exclusive
        /// point-of-sale station, or a system version without a dot unless the user is BKP. The TPS
        /// user is always skipped.
        /// </summary>
        public static void BackupAutomatico(Window owner, string pastaBkpLocal)
        {
            if (GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.C_BLOQUEAR_BACKUP_AUTOMATICO_SN) == "S")
            {
                return;
            }

            if (Login.PontoDeAcesso != null && Login.PontoDeAcesso.stat_exclusivo_pdv)
            {
                return;
            }

            if ((!Login.VersaoSistema.Contains(".") && Login.UsuarioRegistrado.logi_usuario != "BKP") || Login.UsuarioRegistrado.logi_usuario == "TPS")
            {
                return;
            }

            Owner = owner;

            // An empty pastaBkpLocal skips the local folder backup but still allows the FTP stage.
            if (!string.IsNullOrEmpty(pastaBkpLocal))
            {
                if (!Directory.Exists(pastaBkpLocal))
                {
                    try
                    {
                        // A creation error is ignored here. The Exists check that follows decides
                        // whether to stop.
                        Directory.CreateDirectory(pastaBkpLocal);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (!Directory.Exists(pastaBkpLocal))
                {
                    MessageBox.Show(
                        "Não foi possível acessar a pasta para BACKUP AUTOMÁTICO LOCAL :\n" +
                        pastaBkpLocal);
                    return;
                }
            }

            // The log file under the common Log folder works as a shared timestamp lock. It
            // records when the last upload started and ended.
            var arquivoLogBackup = Path.Combine(Login.PastaArquivosComunsValrazo, "Log", Login.NomeSistema + "_BackupAutomatico.log");

            // The constructor runs on the calling thread, so its message boxes appear before any
            // background work starts.
            GerenciadorBackup gerenciadorBackup = new GerenciadorBackup();

            ((Principal) Owner).StatusAtual = "Carregando os parâmetros da Cópia de Segurança...";
            // The first worker makes the local copy and decides whether the FTP upload should run.
            // The upload runs in a second worker started from inside it.
            BackgroundWorker algoritmos = new BackgroundWorker {WorkerReportsProgress = true};

            algoritmos.DoWork += (o, args) =>
            {
                // This no-op handler means progress text from this instance is not forwarded
                // anywhere.
                gerenciadorBackup.TarefaAtualModificada += (b, c) => { };

                // With no local folder, Result is true without a dump. Otherwise the local routine
                // appends today's file name to the folder path.
                if (string.IsNullOrEmpty(pastaBkpLocal) || gerenciadorBackup.ExecutaBackupSistemaArquivosLocal(pastaBkpLocal, true))
                {
                    args.Result = true;
                }
                else
                {
                    args.Result = gerenciadorBackup.ErroOcorrido;
                }

                // Starts as true for the BKP user, or when the access point is missing or has not
                // disabled the web backup.
                var executar = (Login.UsuarioRegistrado.logi_usuario == "BKP" || !(Login.PontoDeAcesso?.stat_desativa_backup_auto_webpacto ?? false));

                try
                {
                    var pasta = Path.Combine(Login.PastaArquivosComunsValrazo, "Log");
                    if (!Directory.Exists(pasta))
                    {
                        Directory.CreateDirectory(pasta);
                    }

                    // The single & evaluates both sides. The time and size checks below run only
                    // when a log already exists, so a first run goes straight to writing the log.
                    if (File.Exists(arquivoLogBackup) & executar)
                    {
                        StreamReader reader = new StreamReader(arquivoLogBackup);
                        var resultado = reader.ReadToEnd().ToUpper();
                        reader.Close();

                        if (!string.IsNullOrEmpty(resultado))
                        {
                            // If a marker is absent, IndexOf returns -1 and the offsets shift. A
                            // Substring that goes out of range throws, and the catch below then
                            // sets executar to false.
                            var posicaoHoraInicio = resultado.IndexOf("HORA_INICIO:", StringComparison.InvariantCulture);
                            var posicaoHoraTermino = resultado.IndexOf("HORA_TERMINO:", StringComparison.InvariantCulture);
                            // Takes 19 characters right after each marker (12 and 13 characters
                            // long) as the date-time text.
                            var hora1 = resultado.Substring(posicaoHoraInicio + 12, 19);
                            var hora2 = resultado.Substring(posicaoHoraTermino + 13, 19);

                            DateTime dhInicio = DateTime.MinValue;
                            DateTime dhTermino = DateTime.MinValue;

                            // If parsing fails, the value stays at DateTime.MinValue, so the
                            // elapsed time is huge and the upload is allowed.
                            DateTime.TryParse(hora1, out dhInicio);
                            DateTime.TryParse(hora2, out dhTermino);

                            // The upload repeats only when more than 4 hours have passed since the
                            // last start. For example, a start at 08:00 blocks until 12:00, so a
                            // check at 11:00 skips and one at 13:00 runs. The BKP user ignores the
                            // window.
                            executar = DateTime.Now.Subtract(dhInicio).TotalHours > 4 || Login.UsuarioRegistrado.logi_usuario == "BKP";
                        }

                        if (executar)
                        {
                            try
                            {
                                // The upload runs only if today's remote file is smaller than
                                // 200,000,000 bytes. Any FTP error cancels the upload.
                                executar = FtpWeb.ObterTamanhoDoArquivo("MOVTOCLI/" + Empresa + "/" + NomeArquivoBKZ) < 200000000;
                            }
                            catch (Exception)
                            {
                                executar = false;
                            }
                        }
                    }

                    if (executar)
                    {
                        StreamWriter writer = new StreamWriter(arquivoLogBackup);
                        // Writes the start time with an empty HORA_TERMINO before the upload
                        // begins. Other runs within 4 hours then see the start time and skip.
                        var parametrosInicioBkp = "HORA_INICIO:" + DateTime.Now + "\r\nHORA_TERMINO:" + "\r\nPONTO_DE_ACESSO:" + Environment.GetEnvironmentVariable("COMPUTERNAME");
                        writer.Write(parametrosInicioBkp);
                        writer.Close();
                    }
                }
                catch (Exception)
                {
                    executar = false;
                }

                if (executar)
                {
                    // A fresh instance re-runs the constructor. This refreshes the static file
                    // names and checks the connection again before the upload.
                    GerenciadorBackup gerenciadorBackupFtp = new GerenciadorBackup();


                    BackgroundWorker backupFtpWorker = new BackgroundWorker
                    {
                        WorkerReportsProgress = true
                    };

                    backupFtpWorker.DoWork += (objFtp, argsFtp) =>
                    {
                        gerenciadorBackupFtp.TarefaAtualModificada += (b, c) =>
                        {
                            backupFtpWorker.ReportProgress(0, gerenciadorBackupFtp.TarefaAtual);
                        };

                        // Calls with an empty folder, so the local copy goes to C:\BACKUP.
                        if (gerenciadorBackupFtp.ExecutaBackupFTP("", false))
                        {
                            argsFtp.Result = true;
                        }
                        else
                        {
                            argsFtp.Result = gerenciadorBackupFtp.ErroOcorrido;
                        }

                    };
                    backupFtpWorker.ProgressChanged += (objFtp, argsFtp) =>
                    {
                        ((Principal) Owner).StatusAtual = argsFtp.UserState.ToString();
                    };
                    // These handlers are attached inside the first worker's DoWork, so the second
                    // worker is started from that worker's thread.
                    backupFtpWorker.RunWorkerCompleted += (objFtp, argsFtp) =>
                    {
                        // On failure, the log is deleted so the next run is not blocked by the
                        // 4-hour window. The error is then shown.
                        if (!(argsFtp.Result is bool))
                        {
                            if (File.Exists(arquivoLogBackup))
                            {
                                GerenciadorArquivos.DeletarArquivo(arquivoLogBackup);
                            }

                            ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao efetuar a cópia de segurança.", null, (Exception)argsFtp.Result,true);
                        }
                        else
                        {
                            var conteudoOriginal = "";
                            // Used as-is only when the log file has disappeared by completion
                            // time.
                            var conteudoNovo = "HORA_INICIO: " + DateTime.Now +
                                                  "\r\nHORA_TERMINO:" + DateTime.Now + "\r\nPONTO_DE_ACESSO:" + Environment.GetEnvironmentVariable("COMPUTERNAME");

                            if (File.Exists(arquivoLogBackup))
                            {
                                StreamReader reader = new StreamReader(arquivoLogBackup);
                                conteudoOriginal = reader.ReadToEnd().ToUpper();
                                reader.Close();

                                // Splices in the end time: the text before HORA_TERMINO:, then the
                                // marker with the current time, then the original text after the
                                // 13-character marker. Because the marker was written empty, the
                                // access point line is kept intact.
                                var novaHoraTermino = "HORA_TERMINO:" + DateTime.Now;
                                var posicaoHoraTermino = conteudoOriginal.IndexOf("HORA_TERMINO:", StringComparison.InvariantCulture);
                                var parteDoConteudoOriginal1 = conteudoOriginal.Substring(0, posicaoHoraTermino);
                                var parteDoConteudoOriginal2 = conteudoOriginal.Substring(posicaoHoraTermino + 13);

                                conteudoNovo = parteDoConteudoOriginal1 + novaHoraTermino + parteDoConteudoOriginal2;

                            }
                            try
                            {
                                StreamWriter writer = new StreamWriter(arquivoLogBackup);
                                writer.Write(conteudoNovo);
                                writer.Close();
                            }
                            catch (Exception)
                            {
                            }
                        }

                        ((Principal) Owner).StatusAtual = "";
                    };
                    backupFtpWorker.RunWorkerAsync();
                }
            };
            algoritmos.ProgressChanged += (o, args) =>
            {
                gerenciadorBackup.TarefaAtual = args.UserState.ToString();
            };
            // A non-bool Result is ErroOcorrido from the local routine. It can be null when that
            // routine returned false without recording an exception, and null is then passed on.
            algoritmos.RunWorkerCompleted += (o, args) =>
            {
                if (!(args.Result is bool))
                {
                    ExcecaoValrazo.mostrarMensagem(
                        "Erro ao efetuar o BACKUP AUTOMÁTICO do PONTO DE ACESSO em\n" + pastaBkpLocal, null, (Exception) args.Result, false);
                }

                ((Principal) Owner).StatusAtual = "";
            };
            algoritmos.RunWorkerAsync();
        }

        /// <summary>
        /// Always rebuilds today's .BKZ in the temp folder first. A failure there ends the method
        /// before any copy, with any error already recorded by the local routine.
        /// </summary>
        public bool ExecutaBackupFTP(string pastaLocalBackup = "", bool sobrescreveSeExistente = false)
        {
            // PathNomeArquivoBKZ already contains the file name, so the local routine does not
            // append it again.
            if (!ExecutaBackupSistemaArquivosLocal(PathNomeArquivoBKZ, true))
            {
                return false;
            }

            try
            {
                var pastaBackup = string.IsNullOrEmpty(pastaLocalBackup)
                    ? Path.Combine("C:\\", "BACKUP")
                    : pastaLocalBackup;
                TarefaAtual = "Copiando backup para hd Local " + pastaBackup;

                if (!Directory.Exists(pastaBackup))
                {
                    try
                    {
                        Directory.CreateDirectory(pastaBackup);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (Directory.Exists(pastaBackup))
                {
                    try
                    {
                        var pathArquivoBkpLocal = Path.Combine(pastaBackup, NomeArquivoBKZ);

                        // BKP users keep a separate copy for each run. The name gets _ plus the
                        // short time without colons, so 14:35 adds _1435.
                        if (Login.UsuarioRegistrado.logi_usuario == "BKP")
                        {
                            pathArquivoBkpLocal = Path.Combine(pastaBackup,
                                GerenciadorArquivos.ObterNomeDoArquivo(NomeArquivoBKZ) + "_" + DateTime.Now.ToShortTimeString().Replace(":", ""));
                        }

                        GerenciadorArquivos.CopiarArquivo(PathNomeArquivoBKZ, pathArquivoBkpLocal, true);

                        //Apaga arquivos mais antigos
                        var listaArquivosDaPastaBkp =
                            Directory.GetFileSystemEntries(pastaBackup).ToList();
                        // Keeps any .BKZ entry whose name matches the company prefix for today or
                        // one of the three previous days. On the 10th of a month, for example,
                        // files for the 7th through the 10th are kept, and every other .BKZ entry
                        // is deleted.
                        listaArquivosDaPastaBkp.ForEach(arquivoBkpLocal =>
                        {
                            if (!arquivoBkpLocal.Contains(".BKZ"))
                            {
                                return;
                            }

                            var apagarArquivo = true;
                            for (var i = DateTime.Today.AddDays(-3);
                                i <= DateTime.Today;
                                i = i.AddDays(1))
                            {
                                // Starts as true and becomes false as soon as one of the four
                                // dates matches.
                                apagarArquivo = apagarArquivo && !arquivoBkpLocal.Contains(Empresa.Trim() + "_" + i.ToString("ddMMyyyy") + ".BKZ");
                            }

                            if (apagarArquivo)
                            {
                                GerenciadorArquivos.DeletarArquivo(Path.Combine(pathArquivoBkpLocal, arquivoBkpLocal));
                            }
                        });
                    }
                    catch (Exception)
                    {
                    }
                }

                var caminhoServidorWeb = Path.Combine(@"\\", Settings.Default.enderecoBanco, "webpacto", "movtocli", Settings.Default.nomeBanco, NomeArquivoBKZ);

                // The share copies are tried only for database VALRAZO_SISTEMAS. For any other
                // database the condition short-circuits straight to FTP. When a share copy
                // succeeds, FTP and remote pruning are skipped entirely.
                if (NomeBancoDeDados.ToUpper() != "VALRAZO_SISTEMAS" ||
                    !GerenciadorArquivos.CopiarArquivo(PathNomeArquivoBKZ, caminhoServidorWeb, true))
                {
                    // Second attempt: a folder path on the host named SERVIDOR instead of a full
                    // file path.
                    caminhoServidorWeb = Path.Combine(@"\\SERVIDOR", "webpacto", "movtocli", Settings.Default.nomeBanco);

                    if (NomeBancoDeDados.ToUpper() != "VALRAZO_SISTEMAS" ||
                        !GerenciadorArquivos.CopiarArquivo(PathNomeArquivoBKZ, caminhoServidorWeb, true))
                    {
                        TarefaAtual = "Conectando a um Servidor webpacto...";
                        var pastaExiste = false;
                        var nomePasta = "/MOVTOCLI/" + Empresa;

                        // The listing is stored in the static FtpWeb.DiretoriosListados. A null
                        // value means the server could not be listed.
                        FtpWeb.ListarDiretorios(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, "MOVTOCLI");

                        if (FtpWeb.DiretoriosListados == null)
                        {
                            var erro = "Não foi possível acessar um Servidor de Backup na webpacto.";
                            if (DateTime.Today.ToShortDateString() == "22/03/2025")
                            {
                                erro += " Servidor:" + Login.ServidorFtpValrazo + " Porta:" + Login.PortaFtpValrazo + " Usuario:" + Login.UsuarioFtpValrazo;
                            }

                            ErroOcorrido = new Exception(erro);
                            return false;
                        }

                        // Splits the listing on line breaks and spaces and keeps tokens containing
                        // Empresa, then requires an exact match. With Empresa LOJA, a folder named
                        // LOJA2 passes the filter but does not count.
                        var listaPastas = FtpWeb.DiretoriosListados.Replace("\r\n", " ").Split(' ').Where(p => p.Contains(Empresa)).ToArray();
                        foreach (var pasta in listaPastas)
                        {
                            if (pasta != Empresa)
                            {
                                continue;
                            }

                            pastaExiste = true;
                            break;
                        }

                        //Cria a pasta caso não exista
                        if (!pastaExiste)
                        {
                            // FtpWeb reports success with the literal string "Sucesso". Any other
                            // text counts as failure.
                            if (FtpWeb.CriarDiretorio(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, nomePasta) !=
                                "Sucesso")
                            {
                                ErroOcorrido = new Exception("Não foi possível criar a pasta de Backup (" + Empresa + ") na webpacto..");
                                return false;
                            }

                            // Lists the folders again to confirm the folder now exists before
                            // uploading.
                            FtpWeb.ListarDiretorios(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, "MOVTOCLI");

                            if (FtpWeb.DiretoriosListados != null)
                            {
                                listaPastas = FtpWeb.DiretoriosListados.Replace("\r\n", " ").Split(' ').Where(p => p.Contains(Empresa)).ToArray();
                                foreach (var pasta in listaPastas)
                                {
                                    if (pasta != Empresa)
                                    {
                                        continue;
                                    }

                                    pastaExiste = true;
                                    break;
                                }
                            }

                            if (!pastaExiste)
                            {
                                ErroOcorrido = new Exception("Erro ao acessar a Pasta de Backup (" + Empresa + ") na webpacto !!!");
                                return false;
                            }
                        }

                        TarefaAtual = "Enviando a Cópia de Segurança para a webpacto...";
                        if (FtpWeb.UploadArquivo(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo,
                            "MOVTOCLI/" + Empresa,
                            PathNomeArquivoBKZ) != "Sucesso")
                        {
                            ErroOcorrido = new Exception("Não foi possível enviar o Backup para a webpacto !!!");
                            return false;
                        }

                        FtpWeb.ListarArquivos(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, "MOVTOCLI/" + Empresa);

                        //Apaga os arquivos mais antigos
                        if (FtpWeb.ArquivosListados != null)
                        {
                            var listaArquivos = FtpWeb.ArquivosListados;
                            // Prunes only when the listing holds at least 180 entries, and then
                            // deletes just one file per upload. Non-backup entries also count
                            // toward the threshold.
                            if (listaArquivos.Count > Dias - 1)
                            {
                                TarefaAtual = "Removendo Cópias de Segurança antigas...";
                                var dicionarioDataArquivo = new Dictionary<DateTime, string>();

                                foreach (var file in listaArquivos.ToArray())
                                {
                                    // Only .BKP and .BKZ names are candidates. The file name is
                                    // taken as the last space-separated token of each listing
                                    // line.
                                    if (!(file.ToString().ToUpper().EndsWith(".BKP") || file.ToString().ToUpper().EndsWith(".BKZ")))
                                    {
                                        continue;
                                    }

                                    var dataArquivoFtp = FtpWeb.ObterDataDoArquivo("MOVTOCLI/" + Empresa + "/" + file.Split(' ').Last());
                                    // A year of 1899 is treated as an unknown date and skipped.
                                    // When two files share a timestamp, only the first one is
                                    // kept.
                                    if (dataArquivoFtp.Year != 1899 && !dicionarioDataArquivo.Any(p => p.Key == dataArquivoFtp))
                                    {
                                        dicionarioDataArquivo.Add(dataArquivoFtp, file.Split(' ').Last());
                                    }
                                }
                                // Min finds the earliest date and First returns its file name. An
                                // empty dictionary makes First throw, which the generic catch
                                // below handles.
                                var pathNomeArquivoMaisAntigo = dicionarioDataArquivo.First(p => p.Key == dicionarioDataArquivo.Min(q => q.Key)).Value;

                                FtpWeb.DeletarArquivo("MOVTOCLI/" + Empresa + "/" + pathNomeArquivoMaisAntigo);

                            }
                        }

                        TarefaAtual = "Enviando a Cópia de Segurança para a webpacto...";
                    }
                }

                // The temp .BKZ is removed on every successful path, including a successful share
                // copy.
                GerenciadorArquivos.DeletarArquivo(PathNomeArquivoBKZ);
                OperacaoBackupEmAndamento = false;
                return true;
            }
            catch (Win32Exception e)
            {
                ErroOcorrido = e;
                OperacaoBackupEmAndamento = false;
                return false;
            }
            catch (Exception e)
            {
                ErroOcorrido = e;
                GerenciadorArquivos.DeletarArquivo(PathNomeArquivoBKZ);
                OperacaoBackupEmAndamento = false;
                return false;
            }
        }

        /// <summary>
        /// Pipeline: mysqldump writes a plain dump with an .EXE extension, that file is zipped
        /// without a password into .SHA, and the .SHA is zipped with a password into the target
        /// .BKZ. The two intermediate files are then deleted. RestauraBackupSistemaArquivosLocal
        /// reverses these steps.
        /// </summary>
        public bool ExecutaBackupSistemaArquivosLocal(string caminho, bool mostraAndamento = true)
        {
            try
            {
                var arquivoBackup = caminho;

                // Accepts either a folder or a full path. Anything not already containing today's
                // file name is treated as a folder, so C:\BKP becomes C:\BKP\LOJA_...BKZ.
                if (!caminho.Contains(NomeArquivoBKZ))
                {
                    arquivoBackup = caminho + "\\" + NomeArquivoBKZ;
                }

                OperacaoBackupEmAndamento = true;

                if (mostraAndamento)
                {
                    TarefaAtual = "Criando nova Cópia de Segurança...";
                }

                // The replace is case-sensitive and relies on the upper-case .BKZ produced by the
                // constructor. LOJA_x.BKZ gives the dump path LOJA_x.EXE.
                var pathNomeArquivoSemCriptografar = arquivoBackup.Replace(".BKZ", ".EXE");

                // Every value is quoted by EntreAspas. --routines includes stored procedures and
                // functions in the dump.
                var processStartInfoDump = new ProcessStartInfo(LocalMysqlDump, "--routines --host=" + EntreAspas(EnderecoBancoDeDados) + " -P" + EntreAspas(Convert.ToString(Login.PortaMySqlServer)) + " -u" + EntreAspas(Login.UserBanco) +
                    " -p" + EntreAspas(Login.PasswordBanco) + " --default-character-set=utf8" +
                    " --result-file=" + EntreAspas(pathNomeArquivoSemCriptografar) + " -N " + EntreAspas(NomeBancoDeDados));
                Process processoDumpDeBanco =
                    new Process { StartInfo = processStartInfoDump };

                // These flags are set after the ProcessStartInfo is attached. This still works
                // because the Process holds the same object, and the flags take effect at Start.
                processStartInfoDump.RedirectStandardOutput = true;
                processStartInfoDump.CreateNoWindow = true;
                processStartInfoDump.UseShellExecute = false;

                processoDumpDeBanco.Start();

                // Blocks the calling thread until the dump finishes. Success is judged only by
                // whether the result file exists, not by the exit code.
                processoDumpDeBanco.WaitForExit();

                if (!File.Exists(pathNomeArquivoSemCriptografar))
                {
                    MessageBox.Show("Não foi possível fazer o Dump de Dados !");
                    OperacaoBackupEmAndamento = false;
                    return false;
                }

                if (mostraAndamento)
                {
                    TarefaAtual = "Criptografando a Cópia de Segurança...1/2";
                }

                var lista = new List<string>();
                lista.Add(pathNomeArquivoSemCriptografar);

                var path2Arquivos = pathNomeArquivoSemCriptografar.Replace(".EXE", ".SHA");

                GerenciadorArquivos.CriarArquivoZipSemSenha(
                    lista, path2Arquivos);

                if (!File.Exists(path2Arquivos))
                {
                    TarefaAtual = "Arquivo " + path2Arquivos + " NÃO LOCALIZADO....";
                    MessageBox.Show(TarefaAtual);
                    return false;
                }

                if (mostraAndamento)
                {
                    TarefaAtual = "Criptografando a Cópia de Segurança...2/2";
                }

                lista.Clear();
                lista.Add(path2Arquivos);

                // The password depends on whether the database name contains VALRAZO_SISTEMAS. The
                // restore method chooses the same way, so both places must change together.
                GerenciadorArquivos.CriarArquivoZipComSenha(
                    lista, arquivoBackup, Settings.Default.nomeBanco.ToUpper().Contains("VALRAZO_SISTEMAS") ? "BkValrazo" : "bkpZIP");

                if (!File.Exists(arquivoBackup))
                {
                    TarefaAtual = "Arquivo " + arquivoBackup + " NÃO LOCALIZADO....";
                    MessageBox.Show(TarefaAtual);
                    return false;
                }

                GerenciadorArquivos.DeletarArquivo(pathNomeArquivoSemCriptografar);
                GerenciadorArquivos.DeletarArquivo(path2Arquivos);

                OperacaoBackupEmAndamento = false;
                return true;
            }
            catch (Win32Exception e)
            {
                OperacaoBackupEmAndamento = false;
                ErroOcorrido = e;
                ExcecaoValrazo.mostrarMensagem("Falha ao executar o Backup", null, e, false);
                return false;
            }
            catch (Exception e)
            {
                ErroOcorrido = e;
                // Cleans up using the path built from caminho and NomeArquivoBKZ.
                GerenciadorArquivos.DeletarArquivo(caminho + NomeArquivoBKZ);
                OperacaoBackupEmAndamento = false;
                ExcecaoValrazo.mostrarMensagem("Falha ao executar o Backup", null, e, false);
                return false;
            }
        }

        /// <summary>
        /// Supports two formats. A .BKP file is gzip-compressed SQL text. A .BKZ file is a password
        /// zip holding the .SHA zip, which in turn holds the .EXE dump. The recovered SQL is piped
        /// into mysql.exe and the temp file is deleted afterward.
        /// </summary>
        public bool RestauraBackupSistemaArquivosLocal(string arquivo, bool exibeAndamento = true)
        {
            var arquivoEmUpper = arquivo.ToUpper();

            var nomeDoArquivo = GerenciadorArquivos.ObterNomeDoArquivo(arquivoEmUpper);
            var pathNomeArquivoDescriptografado =
                Path.Combine(PastaTmp, nomeDoArquivo);
            try
            {
                OperacaoBackupEmAndamento = true;

                // Any name containing .BKP is treated as the gzip format, and every other name as
                // .BKZ.
                var tipoArquivo = nomeDoArquivo.Contains(".BKP") ? "BKP" : "BKZ";

                if (exibeAndamento)
                {
                    TarefaAtual = "Extraindo Cópia de Segurança.";
                }

                if (tipoArquivo == "BKP")
                {
                    pathNomeArquivoDescriptografado = PastaTmp + "dump" + DateTime.Now.ToString("yyMMddHHmmss") + ".sql";

                    // DecompressStringFromFile returns an empty string on any error, so an empty
                    // or whitespace result is treated as unreadable.
                    var text = DecompressStringFromFile(arquivoEmUpper);
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        OperacaoBackupEmAndamento = false;
                        if (exibeAndamento)
                        {
                            TarefaAtual = "";
                        }

                        MessageBox.Show("Não foi possível descompactar o arquivo " + arquivoEmUpper);
                        return false;
                    }

                    var file = new StreamWriter(pathNomeArquivoDescriptografado);
                    file.Write(text);
                    file.Close();
                }
                else if (tipoArquivo == "BKZ")
                {
                    var pathNomeArquivo2 = "FORMATO_A_PARTIR_21-03-2025";
                    // Derives the expected extracted names from the archive name up to its first
                    // dot. D:\BK\LOJA_X.BKZ gives temp\LOJA_X.EXE and temp\LOJA_X.SHA. For
                    // BDZERADO.BKZ or a name without a dot, the archive's own name is expected and
                    // the second name stays a fixed literal.
                    if (!arquivoEmUpper.Contains("BDZERADO.BKZ") && arquivoEmUpper.Contains("."))
                    {
                        pathNomeArquivoDescriptografado = Path.Combine(Path.GetDirectoryName(pathNomeArquivoDescriptografado), Path.GetFileName(pathNomeArquivoDescriptografado).Split('.')[0] + ".EXE");
                        pathNomeArquivo2 = Path.ChangeExtension(pathNomeArquivoDescriptografado, ".SHA");
                    }

                    // Removes stale files from earlier runs so the existence checks below only
                    // reflect this extraction.
                    GerenciadorArquivos.DeletarArquivo(pathNomeArquivoDescriptografado);
                    GerenciadorArquivos.DeletarArquivo(pathNomeArquivo2);

                    var senha = Settings.Default.nomeBanco.ToUpper().Contains("VALRAZO_SISTEMAS") ? "BkValrazo" : "bkpZIP";
                    GerenciadorArquivos.DescompactarArquivoZipComSenha(arquivoEmUpper, PastaTmp, senha);

                    // When the inner .SHA is present, it is unpacked into the temp folder as well,
                    // which yields the .EXE dump.
                    if (File.Exists(pathNomeArquivo2))
                    {
                        GerenciadorArquivos.DescompactarArquivoRarZip(pathNomeArquivo2, PastaTmp);
                        GerenciadorArquivos.DeletarArquivo(pathNomeArquivo2);
                    }

                    if (!File.Exists(pathNomeArquivoDescriptografado))
                    {
                        if (exibeAndamento)
                        {
                            TarefaAtual = "";
                        }

                        OperacaoBackupEmAndamento = false;

                        MessageBox.Show("Não foi possível descompactar o arquivo " + arquivoEmUpper);
                        return false;
                    }
                }

                if (exibeAndamento)
                {
                    TarefaAtual = "Restaurando Cópia de Segurança.";
                }

                var result = "";
                var errors = "";


                // mysql.exe next to the executable receives the dump file line by line on its
                // standard input.
                bool sucess = ExecutaProcessoComRedirecionamento(
                    Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "mysql.exe"),
                    "--host=" + EntreAspas(EnderecoBancoDeDados) + " -u" + EntreAspas(Login.UserBanco) + " -p" +
                    EntreAspas(Login.PasswordBanco) + " " + EntreAspas(NomeBancoDeDados), pathNomeArquivoDescriptografado.Replace(@"\\",
                        @"\"),
                    out result, out errors);

                GerenciadorArquivos.DeletarArquivo(pathNomeArquivoDescriptografado);

                // Success means mysql wrote nothing to standard error. Any stderr text becomes the
                // message of the recorded exception.
                if (!sucess)
                {
                    ErroOcorrido = new Exception(errors);
                }

                OperacaoBackupEmAndamento = false;
                return sucess;
            }
            catch (Win32Exception e)
            {
                ErroOcorrido = e;
                OperacaoBackupEmAndamento = false;
                return false;
            }
            catch (Exception e)
            {
                ErroOcorrido = e;
                GerenciadorArquivos.DeletarArquivo(pathNomeArquivoDescriptografado);
                OperacaoBackupEmAndamento = false;
                return false;
            }
        }

        /// <summary>
        /// Wraps a value in double quotes and escapes inner quotes with a backslash, and turns null
        /// into an empty quoted string. For example, ab"c becomes "ab\"c".
        /// </summary>
        private static string EntreAspas(string valor)
        {
            return "\"" + (valor ?? "").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Starts the command with all three standard streams redirected, feeds filePath to its
        /// input, and then collects its output. It returns true only when no exception occurred and
        /// standard error is blank.
        /// </summary>
        public static bool ExecutaProcessoComRedirecionamento(string command, string arguments,
            string filePath, out string result, out string errors)
        {
            var success = false;
            var resultOutput = string.Empty;
            var errorOutput = string.Empty;


            Process cmdProcess = null;
            ProcessStartInfo processStartInfo = new ProcessStartInfo(command);

            processStartInfo.RedirectStandardInput = true;
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.RedirectStandardError = true;
            processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            processStartInfo.UseShellExecute = false;
            processStartInfo.CreateNoWindow = true;
            processStartInfo.Arguments = arguments;

            try
            {
                cmdProcess = Process.Start(processStartInfo);
                var cmdStreamWriter = cmdProcess.StandardInput;
                var cmdStreamOutput = cmdProcess.StandardOutput;
                var cmdStreamError = cmdProcess.StandardError;
                cmdStreamWriter.AutoFlush = true;

                // FileShare.ReadWrite lets the file be read even while another handle has it open
                // for writing.
                using (var file = File.Open(filePath, FileMode.Open, FileAccess.Read,
                    FileShare.ReadWrite))
                using (var bs = new BufferedStream(file))
                using (var reader = new StreamReader(bs))
                {
                    string content;
                    while ((content = reader.ReadLine()) != null)
                    {
                        cmdStreamWriter.WriteLine(content);
                    }

                    // Closing stdin signals end of input, so the child can finish and the
                    // ReadToEnd calls can complete.
                    cmdStreamWriter.Close();
                    // Standard output is read to the end first, then standard error.
                    resultOutput = cmdStreamOutput.ReadToEnd();
                    errorOutput = cmdStreamError.ReadToEnd();
                }

                if (errorOutput.Trim().Length == 0)
                {
                    success = true;
                }
            }
            catch (Exception e)
            {
                var msg = e.Message;

                // The exception message is appended to any stderr text already captured, and
                // success stays false.
                errorOutput += Environment.NewLine + msg;
            }
            finally
            {
                // Close releases the process handle. The child process is not terminated here.
                cmdProcess?.Close();
            }

            result = resultOutput;
            errors = errorOutput;
            return success;
        }

        /// <summary>
        /// Writes the text to a temp file, reads its bytes back and gzips them into fileName. This
        /// produces the format that DecompressStringFromFile and the .BKP restore path read.
        /// </summary>
        public static void aCompressStringToFile(string fileName, string value)
        {
            string temporaryFileName = Path.GetTempFileName();
            File.WriteAllText(temporaryFileName, value);

            byte[] b;
            using (FileStream f = new FileStream(temporaryFileName, FileMode.Open))
            {
                b = new byte[f.Length];
                f.Read(b, 0, (int)f.Length);
            }

            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            using (GZipStream gzipStream = new GZipStream(fs, System.IO.Compression.CompressionMode.Compress, false))
            {
                gzipStream.Write(b, 0, b.Length);
            }
        }

        /// <summary>
        /// Loads the whole file into memory and decompresses it in 4096-byte chunks. Any failure,
        /// such as a missing file or non-gzip data, returns an empty string instead of throwing.
        /// </summary>
        public static string DecompressStringFromFile(string fileName)
        {
            try
            {
                using (GZipStream compressedStream = new GZipStream(new MemoryStream(File.ReadAllBytes(fileName)), System.IO.Compression.CompressionMode.Decompress))
                {
                    byte[] buffer = new byte[4096];
                    using (MemoryStream decompressedStream = new MemoryStream())
                    {
                        int numRead;

                        do
                        {
                            numRead = compressedStream.Read(buffer, 0, 4096);
                            if (numRead > 0)
                            {
                                decompressedStream.Write(buffer, 0, numRead);
                            }
                        }
                        while (numRead > 0);

                        // Rewinds the buffer before reading it as text. Without this, the reader
                        // would start at the end and return an empty string.
                        decompressedStream.Position = 0;
                        return new StreamReader(decompressedStream).ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
