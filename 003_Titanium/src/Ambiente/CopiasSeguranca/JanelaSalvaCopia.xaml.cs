/*
 * Drives the backup dialog: a double-click or Return on the operation list calls ExecutaAcao,
 * which refuses to start while GerenciadorBackup reports a backup in progress and then branches on
 * the selected entry. Entry 0 saves to a folder the user picks, and entry 1 sends the backup over
 * FTP. Both branches hide the window, run GerenciadorBackup on a BackgroundWorker and stream its
 * TarefaAtual text into the owning Principal window's StatusAtual. Each completion handler clears
 * the status, shows either a success alert with the elapsed time or the captured exception, and
 * closes the window.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;
using UserControl = System.Windows.Controls.UserControl;
using MessageBox = System.Windows.MessageBox;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;

namespace Titanium.Ambiente.CopiasSeguranca
{
    /// <summary>
    /// Interaction logic for JanelaCopia.xaml
    /// </summary>
    public partial class JanelaCopia
    {
        public JanelaCopia()
        {
            InitializeComponent();
        }

        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TipoOperacaoVendaOrcamentoListBox_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExecutaAcao();
        }

        public void ExecutaAcao()
        {
            // Only the shared in-progress flag is checked here; unlike the restore dialog, there
            // is no user or database address check.
            if (GerenciadorBackup.OperacaoBackupEmAndamento)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Já existe uma Cópia de Segurança em andamento. Aguarde seu término e tente novamente.", CorFundo.VERMELHO);
                return;
            }
            
            // Indexes 0 and 1 have branches; any other selection does nothing.
            if (tipoOperacaoVendaOrcamentoListBox.SelectedIndex == 0)
            {
                FolderBrowserDialog abreJanelaEscolheDiretorio = new FolderBrowserDialog();
                abreJanelaEscolheDiretorio.ShowNewFolderButton = true;
                // A saved folder preselects the browser; if none is saved, the dialog starts from
                // its own default.
                String pastaPadrao = GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, Parametros.U_PASTA_PADRAO_BACKUP_LOCAL);
                if (!String.IsNullOrEmpty(pastaPadrao))
                {
                    abreJanelaEscolheDiretorio.SelectedPath = pastaPadrao;
                }
                if (abreJanelaEscolheDiretorio.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string local = abreJanelaEscolheDiretorio.SelectedPath;
                    // A different folder becomes the user's new default at once, before the
                    // confirmation, so answering No still keeps the new folder.
                    if (local != pastaPadrao)
                    {
                        GerenciadorParametros.DefineParametro(Login.UsuarioRegistrado, Parametros.U_PASTA_PADRAO_BACKUP_LOCAL, local);
                    }
                    
                    if (MessageBox.Show("Deseja realmente salvar Cópia de Segurança em \"" + local + "\"?", "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                    
                    // The window is hidden, not closed, so the worker callbacks can still reach
                    // Owner and call Close at the end.
                    Hide();

                    DateTime horaInicio = DateTime.Now;
                    GerenciadorBackup gerenciadorBackup = new GerenciadorBackup();
                    BackgroundWorker backupWorker = new BackgroundWorker();
                    backupWorker.WorkerReportsProgress = true;
                    // Result holds true on success or ErroOcorrido on failure; the completion
                    // handler tells them apart with an is bool test.
                    backupWorker.DoWork += (o, args) =>
                    {
                        // Each task change in the manager is forwarded through ReportProgress, so
                        // the text arrives on the UI thread.
                        gerenciadorBackup.TarefaAtualModificada += (b, c) =>
                        {
                            backupWorker.ReportProgress(0, gerenciadorBackup.TarefaAtual);
                        };
                        if (gerenciadorBackup.ExecutaBackupSistemaArquivosLocal(local, true))
                        {
                            args.Result = true;
                        }
                        else
                        {
                            args.Result = gerenciadorBackup.ErroOcorrido;
                        }
                    };
                    // This runs on the thread that called RunWorkerAsync, so StatusAtual is set
                    // from the UI thread.
                    backupWorker.ProgressChanged += (o, args) =>
                    {
                        (Owner as Principal).StatusAtual = args.UserState.ToString();
                    };
                    backupWorker.RunWorkerCompleted += (o, args) =>
                    {
                        // A bool Result means success and shows the time from horaInicio to now,
                        // formatted by GerenciadorTempo; anything else is cast to Exception for
                        // the error dialog.
                        if (args.Result is bool)
                        {
                            (Owner as Principal).StatusAtual = "";
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Cópia de Segurança foi realizada com sucesso em " + GerenciadorTempo.TempoDecorridoHhMmSs(horaInicio, DateTime.Now) + ".", CorFundo.VERDE);
                        }
                        else
                        {
                            ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao efetuar a cópia de segurança.", null, (Exception) args.Result);
                            (Owner as Principal).StatusAtual = "";
                        }
                        Close();
                    };
                    backupWorker.RunWorkerAsync();
                }
            }
            else if (tipoOperacaoVendaOrcamentoListBox.SelectedIndex == 1)
            {
                // The FTP branch needs no folder choice; it only asks for confirmation before
                // sending.
                if (MessageBox.Show("Deseja enviar a Cópia de Segurança para os Servidores Valrazo?", "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return;
                }

                Hide();
                
                // An initial status text is set on the owner before the worker starts, and the
                // first progress report replaces it.
                DateTime horaInicio = DateTime.Now;
                (Owner as Principal).StatusAtual = "Verificando Cópias de Segurança efetuadas.";
                GerenciadorBackup gerenciadorBackup = new GerenciadorBackup();
                BackgroundWorker backupWorker = new BackgroundWorker();
                backupWorker.WorkerReportsProgress = true;
                // This worker follows the same pattern as the local branch, with the upload
                // running on a pool thread and task text flowing back through ReportProgress.
                backupWorker.DoWork += (o, args) =>
                {
                    gerenciadorBackup.TarefaAtualModificada += (b, c) =>
                    {
                        backupWorker.ReportProgress(0, gerenciadorBackup.TarefaAtual);
                    };
                    // The call passes null and true, and the result convention is unchanged: true
                    // on success, otherwise ErroOcorrido.
                    if (gerenciadorBackup.ExecutaBackupFTP(null, true))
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
                    (Owner as Principal).StatusAtual = args.UserState.ToString();
                };
                backupWorker.RunWorkerCompleted += (o, args) =>
                {
                    // The outcome is handled as in the local branch: success clears the status and
                    // shows the elapsed time, and failure shows the exception.
                    if (args.Result is bool)
                    {
                        (Owner as Principal).StatusAtual = "";
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Cópia de Segurança foi realizada com sucesso em " + GerenciadorTempo.TempoDecorridoHhMmSs(horaInicio, DateTime.Now) + ".", CorFundo.VERDE);
                    }
                    else
                    {
                        ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao efetuar a cópia de segurança.", null, (Exception) args.Result);
                        (Owner as Principal).StatusAtual = "";
                    }

                    // Close runs after either outcome and ends the hidden window.
                    Close();
                };
                backupWorker.RunWorkerAsync();
            }
        }

        private void JanelaCopia_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Two synthetic Tab presses move keyboard focus forward two stops after loading.
            KeyboardSimulator.KeyPress(Keys.Tab);
            KeyboardSimulator.KeyPress(Keys.Tab);
        }

        private void JanelaCopia_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
            else if (e.Key == Key.Return)
            {
                // Handled is set first, so Return stops here and does not also reach the focused
                // control.
                e.Handled = true;
                ExecutaAcao();
            }
        }
    }
}
