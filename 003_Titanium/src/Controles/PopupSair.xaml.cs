/*
 * Exit dialog with four actions: switch user, continue, exit, or run the end-of-day backup and
 * then shut down. Each action has a button and a shortcut key. On construction, when the
 * configured database is not TITANIUM, it writes the database name and address to a session file
 * in the temp folder. Every leaving path stamps the logged-in user's logout time and saves it
 * through the shared context before it acts. The backup path runs on a BackgroundWorker, shuts the
 * application down only when the backup succeeds, and closes the window either way.
 */
using Titanium.Utilitarios;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para Sairwindow.xaml
    /// </summary>
    public partial class PopupSair
    {
        /// <summary>
        /// Records the action taken, "T" for switch user and "F" for end of day, so other code can
        /// read it after the window is gone. It is static, so all instances share it, and it keeps
        /// its old value when Continue or a plain exit is chosen.
        /// </summary>
        public static string botaoClicado = "";

        /// <summary>
        /// Raised only by the switch-user path, which is also reached through the T and F2 keys.
        /// </summary>
        public event EventHandler NotificaSaidaSistema;

        public PopupSair()
        {
            InitializeComponent();

            // ToUpper makes the test case-insensitive, so "titanium" is also treated as the main
            // database and skips the session file.
            if (Settings.Default.nomeBanco.ToUpper() != "TITANIUM")
            {
                // Keeps the process name up to its first dot. For example, a process named
                // "Titanium.Work" gives the file TMP\Titanium.ini, holding "name|address".
                string nomeProcessoExe = System.Diagnostics.Process.GetCurrentProcess().ProcessName.Split('.')[0];
                string arquivoSessaoWork = Path.Combine(Environment.GetEnvironmentVariable("TMP"), nomeProcessoExe + ".ini");

                GerenciadorArquivos.GravarArquivoTxt(Settings.Default.nomeBanco + "|" + Settings.Default.enderecoBanco, arquivoSessaoWork);
            }
        }

        /// <summary>
        /// NotificaSaidaSistema is raised without a null check, so a subscriber must be attached
        /// before this runs, including via T/F2. The logout is saved on the context that holds the
        /// user; then the context is replaced, with a 600-second command timeout.
        /// </summary>
        public void trocarUsuarioButton_OnClick(object sender, RoutedEventArgs e)
        {
            Login.UsuarioRegistrado.data_hora_logout = DateTime.Now;
            Login.ContextoTitanium.SaveChanges();
            Login.ContextoTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium);
            Login.ContextoTitanium.CommandTimeout = 600; // Eleva o Timeout Padrao (em segundos)

            botaoClicado = "T";
            NotificaSaidaSistema(null, null);
        }

        private void continuarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Exit path. A failed logout save is swallowed here, so the application can still close.
        /// </summary>
        public void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Login.UsuarioRegistrado.data_hora_logout = DateTime.Now;
                Login.ContextoTitanium.SaveChanges();
            }
            catch
            {
            }

            // The backup question is asked only when every earlier test passes: software code not
            // 2, login not "TPS", and time past 16:00. At 15:30, for example, no question is asked
            // and the application shuts down. Answering No also shuts down.
            if (Login.CodigoSoftware != 2 &&
                Login.UsuarioRegistrado.logi_usuario != "TPS" &&
                DateTime.Now.TimeOfDay > new TimeSpan(16, 0, 0) &&
                MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", posso fazer o Backup dos Dados agora ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO, 0) == BotaoSelecao.SIM)
            {
                fimDoDiaButton_OnClick(null, null);
            }
            else
            {
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// End-of-day backup. The window is hidden instead of closed so that the worker's
        /// completion handler can still call Close on it. Unlike the exit path, this logout save is
        /// not wrapped in try.
        /// </summary>
        private void fimDoDiaButton_OnClick(object sender, RoutedEventArgs e)
        {
            botaoClicado = "F";
            Hide();

            MensagemStatus.ExibeStatus("Enviando o Backup do Fim do Dia para a pribenix...", CorFundo.CINZA);
            Login.UsuarioRegistrado.data_hora_logout = DateTime.Now;
            Login.ContextoTitanium.SaveChanges();
            // The owner window is expected to be a Principal, whose StatusAtual shows the backup
            // progress text.
            var principal = Owner as Principal;
            principal.StatusAtual = "Conectando a um Servidor de Backup pribenix...";
            var gerenciadorBackup = new GerenciadorBackup();

            //Executa em segundo plano
            var backupWorker = new BackgroundWorker();
            backupWorker.WorkerReportsProgress = true;
            backupWorker.DoWork += (o, args) =>
                                   {
                                       // Subscribed inside DoWork, so every change of the backup's
                                       // current task is forwarded through ReportProgress.
                                       // ProgressChanged then runs on the UI thread, where
                                       // StatusAtual can be set.
                                       gerenciadorBackup.TarefaAtualModificada += (b, c) =>
                                                                                  {
                                                                                      backupWorker.ReportProgress(0, gerenciadorBackup.TarefaAtual);
                                                                                  };
                                       // The result is true on success and otherwise the manager's
                                       // ErroOcorrido. The completion handler tells the two apart
                                       // by testing for a bool.
                                       if (gerenciadorBackup.ExecutaBackupFTP())
                                       {
                                           args.Result = true;
                                       }
                                       else
                                       {
                                           args.Result = gerenciadorBackup.ErroOcorrido;
                                       }
                                   };
            backupWorker.ProgressChanged += (o, args) =>
                                            {
                                                principal.StatusAtual = args.UserState.ToString();
                                            };
            backupWorker.RunWorkerCompleted += (o, args) =>
                                               {
                                                   // On success the status is cleared and the
                                                   // application shuts down. On failure the error is
                                                   // shown and the user stays in the program. Close
                                                   // runs in both cases.
                                                   if (args.Result is bool)
                                                   {
                                                       principal.StatusAtual = "";
                                                       Application.Current.Shutdown();
                                                   }
                                                   else
                                                   {
                                                       var excecao = (Exception)args.Result;
                                                       ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao efetuar a cópia de segurança.", null, excecao, false);
                                                       principal.StatusAtual = "";
                                                   }
                                                   Close();
                                               };
            backupWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Focus starts on the logo image, not on a button.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LogoValrazoImage.Focus();
        }

        /// <summary>
        /// Shortcuts: Escape closes, T/F2 switches user, C/F3 continues, S/F4 exits, and F/F5 runs
        /// the backup. Setting Handled keeps the key from reaching the focused control.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
            else if (e.Key == Key.T || e.Key == Key.F2)
            {
                trocarUsuarioButton_OnClick(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.C || e.Key == Key.F3)
            {
                continuarButton_OnClick(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.S || e.Key == Key.F4)
            {
                sairButton_OnClick(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.F || e.Key == Key.F5)
            {
                fimDoDiaButton_OnClick(null, null);
                e.Handled = true;
            }
        }
    }
}
