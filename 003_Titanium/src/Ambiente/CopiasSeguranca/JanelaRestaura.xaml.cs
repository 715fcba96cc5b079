/*
 * Drives the restore dialog: a double-click or Return on the operation list calls ExecutaAcao,
 * which checks access, asks for a .bkp or .bkz file, confirms, hides the window and runs the
 * restore on a BackgroundWorker. Progress text from GerenciadorBackup goes through ReportProgress
 * into the owning Principal window's StatusAtual. The completion handler reports success or the
 * captured exception, then closes the hidden window. Owner must be a Principal, since every worker
 * callback casts Owner to it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;
using TextBox = System.Windows.Controls.TextBox;
using MessageBox = System.Windows.MessageBox;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;

namespace Titanium.Ambiente.CopiasSeguranca
{
    /// <summary>
    /// Interaction logic for JanelaRestaura.xaml
    /// </summary>
    public partial class JanelaRestaura
    {
        public JanelaRestaura()
        {
            InitializeComponent();
        }

        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void operacaoListBox_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExecutaAcao();
        }

        private void ExecutaAcao()
        {
            // The action is refused unless the logged-in user has one fixed login name and the
            // upper-cased database address lacks the marker text.
            if (Login.UsuarioRegistrado.logi_usuario != "BELLENO" || Settings.Default.enderecoBanco.ToUpper().Contains("REDIRECTME"))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", essa operação é restrita ao Suporte BELLENO em ambiente controlado.", CorFundo.LARANJA);
                return;
            }

            if (Settings.Default.enderecoBanco.Contains("."))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", essa operação é restrita ao Servidor em LOCALHOST ou identificado pelo seu Nome na Rede.", CorFundo.VERMELHO);
                return;
            }

            // This shared flag keeps a restore from starting while another backup operation is
            // running.
            if (GerenciadorBackup.OperacaoBackupEmAndamento)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Já existe um procedimento de Cópia de Segurança em andamento. Aguarde seu término e tente novamente.", CorFundo.VERMELHO);
                return;
            }


            // Only the first list entry has a branch; any other selection falls through and does
            // nothing.
            if (tipoOperacaoListBox.SelectedIndex == 0)
            {
                OpenFileDialog abreJanelaSelecionaArquivo = new OpenFileDialog();
                // If the user has a saved backup folder, the file picker opens there; an empty
                // value leaves the dialog's own default.
                String pastaPadrao = GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, Parametros.U_PASTA_PADRAO_BACKUP_LOCAL);
                abreJanelaSelecionaArquivo.Filter = "Arquivos de Backup (*.bkp e *.bkz)|*.bkp;*.bkz";
                if (!String.IsNullOrEmpty(pastaPadrao))
                {
                    abreJanelaSelecionaArquivo.InitialDirectory = pastaPadrao;
                }
                if (abreJanelaSelecionaArquivo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string caminhoArquvo = abreJanelaSelecionaArquivo.FileName;

                    if (MessageBox.Show("Deseja realmente carregar Cópia de Segurança a partir de \"" + caminhoArquvo + "\"?", "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                    
                    // The window is hidden rather than closed, so Owner and the closures below
                    // stay usable until the completion handler calls Close.
                    Hide();

                    GerenciadorBackup gerenciadorBackup = new GerenciadorBackup();
                    DateTime horaInicio = DateTime.Now;
                    BackgroundWorker backupWorker = new BackgroundWorker();
                    backupWorker.WorkerReportsProgress = true;
                    // This runs on a pool thread: Result becomes true on success, otherwise the
                    // manager's ErroOcorrido, and the completion handler tells the two apart with
                    // an is bool test.
                    backupWorker.DoWork += (o, args) =>
                    {
                        // The handler is subscribed inside DoWork, so each task change is pushed
                        // through ReportProgress, which carries the text back to the UI thread.
                        gerenciadorBackup.TarefaAtualModificada += (b, c) =>
                        {
                            backupWorker.ReportProgress(0, gerenciadorBackup.TarefaAtual);
                        };
                        if (gerenciadorBackup.RestauraBackupSistemaArquivosLocal(caminhoArquvo, true))
                        {
                            args.Result = true;
                        }
                        else
                        {
                            args.Result = gerenciadorBackup.ErroOcorrido;
                        }
                    };
                    // This is raised on the thread that called RunWorkerAsync, here the UI thread,
                    // so the status text can go straight to the owning Principal window.
                    backupWorker.ProgressChanged += (o, args) =>
                    {
                        (Owner as Principal).StatusAtual = args.UserState.ToString();
                    };
                    backupWorker.RunWorkerCompleted += (o, args) =>
                    {
                        if (args.Result is bool)
                        {
                            (Owner as Principal).StatusAtual = "";
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Cópia de Segurança foi restaurada com sucesso em " + GerenciadorTempo.TempoDecorridoHhMmSs(horaInicio, DateTime.Now) + ".\nO sistema deverá ser reiniciado.", CorFundo.VERDE);

                            // After a successful restore, Escape twice and then T are sent as
                            // synthetic key presses to whatever has focus.
                            KeyboardSimulator.KeyPress(Keys.Escape);
                            KeyboardSimulator.KeyPress(Keys.Escape);
                            KeyboardSimulator.KeyPress(Keys.T);
                        }
                        else
                        {
                            (Owner as Principal).StatusAtual = "";
                            // A non-bool Result is cast to Exception and handed to the error
                            // dialog.
                            ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao restaurar a cópia de segurança.", null, (Exception) args.Result);
                        }
                        Close();
                    };
                    backupWorker.RunWorkerAsync();
                }
            }
        }

        private void JanelaRestaura_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Two synthetic Tab presses move keyboard focus forward two stops once the window has
            // loaded.
            KeyboardSimulator.KeyPress(Keys.Tab);
            KeyboardSimulator.KeyPress(Keys.Tab);
        }

        private void JanelaRestaura_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
            else if (e.Key == Key.Return)
            {
                // The key is marked handled first, so Return stops here and does not also reach
                // the focused control.
                e.Handled = true;
                ExecutaAcao();
            }
        }
    }
}
