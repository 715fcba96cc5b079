/*
 * Brings a MySQL schema in line with an in-memory list of table definitions, and shows the
 * progress in a WPF window. VerificaEstruturaAsync shows the window and starts a background
 * worker. That worker records the installed version and runs VerificaEstrutura, which calls the
 * stored procedures CriaTabela, AdicionaColuna and RemoveColunasInexistentes for each Tabela and
 * its Campo entries. Per-table progress flows through TabelaAtual, PercentualProgresso and the
 * TabelaAtualAlterada event into the worker's progress report and then into the window. When that
 * worker ends, a second worker constructs each supplied data type, null flag columns are zeroed if
 * certain errors appeared, and the text gathered in resultadoVerificacaoEstrutura is shown.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace Titanium
{
    /// <summary>
    /// Holds the state of one run; the fields are read and written by both the worker threads and
    /// the UI handlers, with no locking.
    /// </summary>
    public class EstruturaBase 
    {
        /// <summary>
        /// Table definitions the schema pass walks in order; their count is the progress
        /// denominator and is compared with the Estrutura count in AtualizaVersaoInstalada.
        /// </summary>
        public List<Tabela> BancoDeDados;
        /// <summary>
        /// Status text rebuilt for each table and sent as the progress payload.
        /// </summary>
        public string TabelaAtual;
        /// <summary>
        /// Percentage of tables reached, counted from 1, so it goes up to 100 on the last table.
        /// </summary>
        public int PercentualProgresso;
        /// <summary>
        /// Newline-separated error messages; it starts null and is never reset.
        /// </summary>
        public string Erros;
        /// <summary>
        /// Static text appended to the result after the data types are constructed, so it is shared
        /// by every instance.
        /// </summary>
        public static string ErroDadosFixos;
        /// <summary>
        /// Combined result of the version update, the schema pass, the data step and the null fix;
        /// empty or whitespace means success in the final message.
        /// </summary>
        public string resultadoVerificacaoEstrutura = "";
        /// <summary>
        /// Raised once per table from the thread running VerificaEstrutura.
        /// </summary>
        public event System.EventHandler TabelaAtualAlterada;
        /// <summary>
        /// Set at the start of VerificaEstrutura and used for every elapsed-time figure.
        /// </summary>
        public System.DateTime HoraInicio;
        /// <summary>
        /// While true, the Closing handler cancels any attempt to close the progress window.
        /// </summary>
        public bool noCanCloseAlertaWindow;

        public EstruturaBase()
        {
            BancoDeDados = new List<Tabela>();
        }

        /// <summary>
        /// Keeps the caller's list reference, so later changes to that list are seen by the run.
        /// </summary>
        public EstruturaBase(List<Tabela> tabelas)
        {
            BancoDeDados = tabelas;
        }

        public string VerificaEstrutura()
        {
            try
            {
                HoraInicio = System.DateTime.Now;

                // Picks the server host: when the configured address equals this machine's name,
                // compared case-insensitively after RemoveAcentos, LOCALHOST is used instead; for
                // example, a setting of sala-01 on a machine named SALA-01 connects to LOCALHOST.
                var localhost = Settings.Default.enderecoBanco;

                if (Settings.Default.enderecoBanco.ToUpper() == Titanium.Utilitarios.TrataString.RemoveAcentos(System.Windows.Forms.SystemInformation.ComputerName).ToUpper())
                {
                    localhost = "LOCALHOST";
                }

                // The connection string is built from the settings and the Login credentials; the
                // data fix and the version update below build theirs the same way.
                MySqlConnection conn = new MySqlConnection("server=" + localhost + "; database=" + Settings.Default.nomeBanco + "; uid=" + Login.UserBanco + "; password=" + Login.PasswordBanco + "; port=" + Login.PortaMySqlServer);//connection 

                try
                {
                    // A failed open is closed and reported through mostrarMensagem, and the method
                    // goes on to the statements below.
                    conn.Open();
                }
                catch(System.Exception ex)
                {
                    conn.Close();
                    Titanium.Utilitarios.ExcecaoValrazo.mostrarMensagem("Erro tna Conexão", null, ex);
                }

                try
                {
                    // Each of the four server-level statements that follow runs in its own
                    // transaction, and any failure is swallowed so the schema steps still run.
                    MySqlCommand cmdo = new MySqlCommand("SET GLOBAL validate_password_policy=LOW;", conn);
                    cmdo.CommandType = CommandType.Text;
                    MySqlTransaction myTranso = conn.BeginTransaction();
                    cmdo.ExecuteNonQuery();
                    myTranso.Commit();
                }
                catch (System.Exception e)
                {
                }

                try
                {
                    // CREATE USER fails when the account already exists; the ALTER USER that
                    // follows sets the password in either case.
                    MySqlCommand cmdc = new MySqlCommand("CREATE USER 'root'@'%' IDENTIFIED BY 'SENHA_ROOT_PLACEHOLDER';", conn);
                    cmdc.CommandType = CommandType.Text;
                    MySqlTransaction myTransc = conn.BeginTransaction();
                    cmdc.ExecuteNonQuery();
                    myTransc.Commit();
                }
                catch (System.Exception e)
                {
                }

                try
                {
                    MySqlCommand cmdp = new MySqlCommand("ALTER USER 'root'@'%' IDENTIFIED BY 'SENHA_ROOT_PLACEHOLDER';", conn);
                    cmdp.CommandType = CommandType.Text;
                    MySqlTransaction myTransp = conn.BeginTransaction();
                    cmdp.ExecuteNonQuery();
                    myTransp.Commit();
                }
                catch (System.Exception e)
                {
                }

                try
                {
                    // Grants every privilege on all schemas to that account; as with the
                    // statements above, an error is ignored.
                    MySqlCommand cmdg = new MySqlCommand("GRANT ALL ON *.* TO 'root'@'%' WITH GRANT OPTION;", conn);
                    cmdg.CommandType = CommandType.Text;
                    MySqlTransaction myTransG = conn.BeginTransaction();
                    cmdg.ExecuteNonQuery();
                    myTransG.Commit();
                }
                catch (System.Exception e)
                {
                }

                // The three stored-procedure commands are built once and reused for every table;
                // @nomeSchema stays at index 0, and the other parameters are placeholders replaced
                // for each table.
                MySqlCommand tblCmd;
                MySqlCommand tblCmdCampo;
                MySqlCommand tblCmdRemoveCampo;
                var nomeEsquema = Settings.Default.nomeBanco;
                tblCmd = new MySqlCommand("CriaTabela", conn);//call to the Stored Procedure 
                tblCmd.CommandType = System.Data.CommandType.StoredProcedure;

                tblCmd.Parameters.AddWithValue("@nomeSchema", nomeEsquema);
                tblCmd.Parameters.AddWithValue("@nomeTabela", "");
                tblCmd.Parameters.AddWithValue("@nomeChave", "");
                tblCmd.Parameters.AddWithValue("@definicaoChave", "");

                tblCmdCampo = new MySqlCommand("AdicionaColuna", conn);//call to the Stored Procedure 
                tblCmdCampo.CommandType = System.Data.CommandType.StoredProcedure;

                tblCmdCampo.Parameters.AddWithValue("@nomeSchema", nomeEsquema);
                tblCmdCampo.Parameters.AddWithValue("@nomeTabela", "");
                tblCmdCampo.Parameters.AddWithValue("@nomeCampo", "");
                tblCmdCampo.Parameters.AddWithValue("@definicaoCampo", "");

                tblCmdRemoveCampo = new MySqlCommand("RemoveColunasInexistentes", conn);//call to the Stored Procedure 
                tblCmdRemoveCampo.CommandType = System.Data.CommandType.StoredProcedure;

                tblCmdRemoveCampo.Parameters.AddWithValue("@nomeSchema", nomeEsquema);
                tblCmdRemoveCampo.Parameters.AddWithValue("@nomeTabela", "");
                tblCmdRemoveCampo.Parameters.AddWithValue("@nomeCampos", "");

                // countTable starts at 1, so the first table already reports progress; with 3
                // tables the percentages are 33, 67 and 100. Math.Round on a decimal rounds halves
                // to even, so 1 of 8 gives 12.5 and reports 12. An empty list skips the loop, so
                // the division never runs.
                decimal countTable = 1;
                decimal percTable = (decimal) BancoDeDados.Count;

                foreach (var tbl in BancoDeDados)
                {
                        PercentualProgresso = (int)System.Math.Round((decimal)(countTable / percTable) * 100, 0);
                        // Builds the status text, for example " (001/3)       33%  " followed by
                        // the elapsed time and two newlines; the counter is zero-padded to three
                        // digits.
                        TabelaAtual = " (" + countTable.ToString().PadLeft(3, '0') + "/" + percTable.ToString() + ")       " + string.Format("{0:n0}", PercentualProgresso) + "%  " + Titanium.Utilitarios.GerenciadorTempo.TempoDecorridoHhMmSs((System.DateTime)HoraInicio, System.DateTime.Now) + "\n\n";

                        // For the USR login, the table name is appended with two extra underscores
                        // inserted at its first underscore, so cash_evento shows as cash___evento.
                        // A name with no underscore makes IndexOf return -1 and Insert throw; the
                        // outer catch records this in Erros, which ends the loop.
                        if (Titanium.Login.UsuarioRegistrado != null && Titanium.Login.UsuarioRegistrado.logi_usuario == "USR")
                        {
                            TabelaAtual += tbl.Nome.Insert(tbl.Nome.IndexOf("_"), "__");
                        }

                        countTable++;

                        // When nothing subscribes to TabelaAtualAlterada, as when
                        // VerificaEstrutura is called directly, invoking the null event throws and
                        // the empty catch discards the exception.
                        try
                        {
                        TabelaAtualAlterada(null, null);
                    }
                        catch
                        {
                        }

                        // Removes indexes 3, 2 and 1 in descending order so that each removal
                        // leaves the lower indexes in place; this keeps @nomeSchema first and
                        // re-adds the three per-table parameters after it.
                        tblCmd.Parameters.RemoveAt(3);
                        tblCmd.Parameters.RemoveAt(2);
                        tblCmd.Parameters.RemoveAt(1);

                        tblCmd.Parameters.AddWithValue("@nomeTabela", tbl.Nome);
                        // First needs at least one Campo with Chave set; a table without one
                        // throws, and the outer catch ends the whole run with that message in
                        // Erros. Only the first key field is passed.
                        tblCmd.Parameters.AddWithValue("@nomeChave", tbl.Campos.First(p => p.Chave == true).Nome);
                        tblCmd.Parameters.AddWithValue("@definicaoChave", tbl.Campos.First(p => p.Chave == true).Atributos);

                        try
                        {
                            tblCmd.ExecuteNonQuery();
                        }
                    catch (System.Exception ex)
                        {
                            // Two kinds of error stop the method at once and return a fixed
                            // message instead of Erros: a definer permission failure and a missing
                            // procedure. Any other error is logged for the table and the loop
                            // continues.
                            if (ex.Message.Contains("The user specified as a definer"))
                            {
                                return "O usuário do MySql não foi criado ou está SEM PERMISSÃO para criar as Tabelas.";
                            }
                            else if (ex.Message.Contains("cannot be found") || ex.Message.Contains("does not exist"))
                            {
                                return "Procedure CriaTabela não localizado no Banco de Dados.";
                            }
                            else
                            {
                                Erros += tbl.Nome + ": " + ex.Message + "\n";
                            }
                        }

                        // The same descending reset as for tblCmd; @nomeCampo and @definicaoCampo,
                        // at indexes 3 and 2, are then replaced for every field below.
                        tblCmdCampo.Parameters.RemoveAt(3);
                        tblCmdCampo.Parameters.RemoveAt(2);
                        tblCmdCampo.Parameters.RemoveAt(1);

                        tblCmdCampo.Parameters.AddWithValue("@nomeTabela", tbl.Nome);
                        tblCmdCampo.Parameters.AddWithValue("@nomeCampo", "");
                        tblCmdCampo.Parameters.AddWithValue("@definicaoCampo", "");

                        string campos = "";

                        foreach (var campo in tbl.Campos)
                        {
                            // Only the field parameters change inside this loop; @nomeTabela at
                            // index 1 stays the same for all fields of the table.
                            tblCmdCampo.Parameters.RemoveAt(3);
                            tblCmdCampo.Parameters.RemoveAt(2);

                            tblCmdCampo.Parameters.AddWithValue("@nomeCampo", campo.Nome);
                            tblCmdCampo.Parameters.AddWithValue("@definicaoCampo", campo.Atributos);

                            try
                            {
                                tblCmdCampo.ExecuteNonQuery();

                                // A CommandTimeout of 0 means no limit, so after the first
                                // execution every later call of this shared command may run as
                                // long as the server needs.
                                tblCmdCampo.CommandTimeout = 0;
                            }
                        catch (System.Exception ex)
                            {
                                Erros += tbl.Nome + ": " + ex.Message + "\n";
                            }

                            // Field names are collected even when the column call failed, which
                            // gives a list such as id;nome;valor; with a trailing semicolon.
                            campos = campos + campo.Nome + ";";
                        }

                        // This command has three parameters, so only indexes 2 and 1 are dropped
                        // before the table name and the field list are re-added.
                        tblCmdRemoveCampo.Parameters.RemoveAt(2);
                        tblCmdRemoveCampo.Parameters.RemoveAt(1);

                        tblCmdRemoveCampo.Parameters.AddWithValue("@nomeTabela", tbl.Nome);
                        tblCmdRemoveCampo.Parameters.AddWithValue("@nomeCampos", campos);

                        try
                        {
                            tblCmdRemoveCampo.ExecuteNonQuery();

                            tblCmdRemoveCampo.CommandTimeout = 0;
                        }
                    catch (System.Exception ex)
                        {
                            Erros += tbl.Nome + ": " + ex.Message + "\n";
                        }
                }

        // Reached only when the loop ends without an early return; the outer catch records any
        // thrown exception with no table prefix.
        conn.Close();
            }
            catch (System.Exception ex)
{
                Erros += ex.Message + "\n";
            }

            // Erros starts null, so a run with no errors returns null, and appending that to a
            // string adds nothing. Because Erros is never cleared, a second call on the same
            // instance also returns the earlier messages.
            return Erros;
        }

        /// <summary>
        /// Must be called on a thread that owns a WPF dispatcher, because it builds a Window.
        /// exibeAlerta controls whether the window and the final MessageBox appear;
        /// tiposDadosInserir lists the types whose parameterless constructors run after the schema
        /// pass. The method returns at once, and all results arrive through the workers' completion
        /// handlers.
        /// </summary>
        public void VerificaEstruturaAsync(bool exibeAlerta, List<System.Type> tiposDadosInserir)
        {
            var alertaStackpanel = new StackPanel()
            {
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center
            };

            var alertaLabel = new Label()
            {
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                Content = "Atualizando estruturas..."
            };

            // The bar's default range of 0 to 100 matches PercentualProgresso, which
            // ProgressChanged copies into Value.
            var barraProgresso = new ProgressBar()
            {
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                Value = PercentualProgresso,
                Foreground = System.Windows.Media.Brushes.LawnGreen,
                Width = 350,
                Height = 40,
                Margin = new Thickness(0, 0, 0, 10)
            };

            alertaStackpanel.Children.Add(alertaLabel);
            alertaStackpanel.Children.Add(barraProgresso);

            Window alertaWindow = new Window
            {
                Content = alertaStackpanel,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                MinHeight = 160,
                MaxHeight = 200,
                Width = 435,
                Topmost = true,
                Background = System.Windows.Media.Brushes.DarkOrange,
                Foreground = System.Windows.Media.Brushes.White,
                WindowStyle = System.Windows.WindowStyle.ToolWindow,
                FontSize = 14,
                ShowInTaskbar = false,
                ResizeMode = System.Windows.ResizeMode.NoResize,
                VerticalContentAlignment = VerticalAlignment.Center
            };

            // The flag is set before the Closing handler is attached, so the window cannot be
            // closed until the final handler clears it.
            noCanCloseAlertaWindow = true;
            alertaWindow.Closing += AlertaWindow_Closing;

            // When exibeAlerta is false, the window is still created and later closed, but it is
            // never shown.
            if (exibeAlerta)
            {
                alertaWindow.Show();
            }

            string msgErroPastaACP = "";

            //BackgroundWorker responsável por "disparar" a verfiicação de estruturas
            BackgroundWorker estruturaWorker = new BackgroundWorker { WorkerReportsProgress = true };

            // Runs on a pool thread: it records the version, then walks every table, appending the
            // returned text to resultadoVerificacaoEstrutura, which the later handlers also
            // extend.
            estruturaWorker.DoWork += (o, eventArgs) =>
            {
                AtualizaVersaoInstalada();
                resultadoVerificacaoEstrutura += this.VerificaEstrutura();
            };

            // Each table step raises this event on the worker thread, and ReportProgress passes
            // the status text as UserState. The handler is added on every call of this method and
            // stays attached to the instance.
            TabelaAtualAlterada += (o, eventArgs) =>
            {
                estruturaWorker.ReportProgress(0, TabelaAtual);
            };

            // PercentualProgresso is read when the update is displayed, not when the progress was
            // reported, so it may already belong to a later table; Dispatcher.Invoke runs the
            // update on the window's thread.
            estruturaWorker.ProgressChanged += (o, eventArgs) =>
            {
                alertaWindow.Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(() =>
                {
                    alertaLabel.Content = "\n\nAtualizando Banco de Dados..." + eventArgs.UserState;
                    barraProgresso.Value = PercentualProgresso;
                }));
            };

            // Runs after the schema pass: AtualizaVersaoInstalada is called a second time, now
            // outside the worker thread, and the label switches to the basic-data phase.
            estruturaWorker.RunWorkerCompleted += delegate
            {
                AtualizaVersaoInstalada();

                alertaWindow.Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(() =>
                {
                    alertaLabel.Content = "Verificando o conteúdo das Tabelas Básicas...";
                }));

                //BackgroundWorker responsável por "disparar" a inserção de dados iniciais
                BackgroundWorker dadosIniciaisWorker = new BackgroundWorker();


                // Constructs one instance of each supplied type and discards it, so any data work
                // has to happen in that constructor. The static ErroDadosFixos is then appended;
                // it is not cleared here, so text left by an earlier run is appended again.
                dadosIniciaisWorker.DoWork += (f, i) =>
                {
                    foreach (var tiposDados in tiposDadosInserir)
                    {
                        System.Activator.CreateInstance(tiposDados);
                    }

                    resultadoVerificacaoEstrutura += EstruturaBase.ErroDadosFixos;
                };
                dadosIniciaisWorker.WorkerReportsProgress = true;

                dadosIniciaisWorker.RunWorkerCompleted += delegate
                {
                    alertaWindow.Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(() =>
                    {

                        // Either message in the combined text triggers the same fix: each listed
                        // flag column of cash_evento_folha_pagamento that is null is set to 0, one
                        // committed statement at a time. The truncation text is matched
                        // case-sensitively, and the null-value text case-insensitively.
                        if (resultadoVerificacaoEstrutura.Contains("Data truncated for column") || resultadoVerificacaoEstrutura.ToUpper().Contains("INVALID USE OF NULL VALUE"))
                        {
                            try
                            {
                                var localhost = Settings.Default.enderecoBanco;

                                if (Settings.Default.enderecoBanco.ToUpper() == Titanium.Utilitarios.TrataString.RemoveAcentos(System.Windows.Forms.SystemInformation.ComputerName).ToUpper())
                                {
                                    localhost = "LOCALHOST";
                                }

                                // The using block disposes this connection. Errors inside the
                                // inner try close the connection and are not reported, while
                                // errors in building it reach the outer catch and are appended to
                                // the result.
                                using (MySqlConnection conn = new MySqlConnection("server=" + localhost + ";database=" + Settings.Default.nomeBanco + "; uid=" + Login.UserBanco + "; password=" + Login.PasswordBanco + "; port=" + Login.PortaMySqlServer))//connection 
                                {
                                try
                                {
                                    conn.Open();

                                    MySqlCommand cmd;

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_desconto_inss = 0 WHERE stat_desconto_inss is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    MySqlTransaction myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_salario_base = 0 WHERE stat_salario_base is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_pro_labore = 0 WHERE stat_pro_labore is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_agrupa_hollerith = 0 WHERE stat_agrupa_hollerith is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_evento_fixo = 0 WHERE stat_evento_fixo is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_ocorrencia_unica_periodo = 0 WHERE stat_ocorrencia_unica_periodo is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_interno_sistema = 0 WHERE stat_interno_sistema is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_desconto_inss = 0 WHERE stat_desconto_inss is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_salario_familia = 0 WHERE stat_salario_familia is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_outros_proventos = 0 WHERE stat_outros_proventos is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_desconto_irrf = 0 WHERE stat_desconto_irrf is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_desconto_sindical = 0 WHERE stat_desconto_sindical is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_outros_eventos = 0 WHERE stat_outros_eventos is null;", conn);
                                    cmd.CommandType = CommandType.Text;
                                    myTrans = conn.BeginTransaction();
                                    cmd.ExecuteNonQuery();
                                    myTrans.Commit();

                                    conn.Close();
}
                                catch (System.Exception ex)
                                {
                                    conn.Close();
                                }
                                }
                            }
                            catch (System.Exception exc)
                            {
                                resultadoVerificacaoEstrutura += " Falha na ALTERAÇÃO DE CAMPOS not null " + exc.Message;
                            }
                        }

                        // The flag is cleared before Close so that the Closing handler no longer
                        // cancels the close.
                        noCanCloseAlertaWindow = false;
                        alertaWindow.Close();

                        if(exibeAlerta)
                        {
                            // Shows success when the combined text is empty or whitespace;
                            // otherwise it shows the errors, cut by Trunca to 1000, followed by
                            // the time elapsed since HoraInicio.
                            MessageBox.Show((string.IsNullOrWhiteSpace(resultadoVerificacaoEstrutura) ? "Estruturas verificadas com sucesso." : "Erros ao verificar as estruturas:\n" + Titanium.Utilitarios.TrataString.Trunca(resultadoVerificacaoEstrutura, 1000)) + " " + Utilitarios.GerenciadorTempo.TempoDecorridoHhMmSs(HoraInicio, System.DateTime.Now) + " " + msgErroPastaACP);
                        }
                    }));
                };

                // The second worker is created and started inside the first worker's completion
                // handler, which keeps the two phases in strict order.
                dadosIniciaisWorker.RunWorkerAsync();
            };

            // Starts the chain; the method returns before any table is processed.
            estruturaWorker.RunWorkerAsync();
        }

        private void AlertaWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancels every close request, including the title-bar button, while
            // noCanCloseAlertaWindow is true.
            e.Cancel = noCanCloseAlertaWindow;
        }

        private void AtualizaVersaoInstalada()
        {
            // Writes the running version to sistema_clientepacto, but only when VersaoSistema
            // contains a dot and BancoDeDados has more tables than a new Estrutura holds.
            int qdEstruturaBase = new Estrutura().Tabelas.Count;

            if (Titanium.Login.VersaoSistema.Contains('.') && BancoDeDados.Count > qdEstruturaBase)
            {
                try
                {
                    var localhost = Settings.Default.enderecoBanco;
                    if (Settings.Default.enderecoBanco.ToUpper() == Titanium.Utilitarios.TrataString.RemoveAcentos(System.Windows.Forms.SystemInformation.ComputerName).ToUpper())
                    {
                        localhost = "LOCALHOST";
                    }
                    System.Data.Common.DbConnection conn = new MySql.Data.MySqlClient.MySqlConnection("server=" + localhost + ";database=" + Settings.Default.nomeBanco + "; uid=" + Login.UserBanco + "; password=" + Login.PasswordBanco + "; port=" + Login.PortaMySqlServer);//connection 

                    try
                    {
                        conn.Open();

                        // The version value is the second space-separated token of VersaoSistema;
                        // a string with no space makes vs[1] throw, and the inner catch closes the
                        // connection without reporting anything.
                        string[] vs = Login.VersaoSistema.Split(' ');

                        string nome_campo = "nume_versao_instalada";
                        // Login.CodigoSoftware picks the column: 16, 8, 4 and 6 each have their
                        // own column, and any other code uses nume_versao_instalada.
                        if (Login.CodigoSoftware == 16)
                        {
                            nome_campo = "nume_versao_contacerta";
                        }
                        else if (Login.CodigoSoftware == 8)
                        {
                            nome_campo = "nume_versao_personal";
                        }
                        else if (Login.CodigoSoftware == 4)
                        {
                            nome_campo = "nume_versao_gdoc";
                        }
                        else if (Login.CodigoSoftware == 6)
                        {
                            nome_campo = "nume_versao_gourmet";
                        }

                        // The column name is joined into the SQL and comes only from the fixed
                        // choices above, while the version is passed as a parameter. The WHERE
                        // clause updates every row whose key is positive.
                        MySqlCommand cmd = new MySqlCommand("UPDATE sistema_clientepacto SET " + nome_campo + " = @versao WHERE codi_clientepacto > 0;", (MySql.Data.MySqlClient.MySqlConnection)conn);
                        cmd.Parameters.AddWithValue("@versao", vs[1]);

                        cmd.CommandType = CommandType.Text;
                        System.Data.Common.DbTransaction myTrans = ((MySql.Data.MySqlClient.MySqlConnection) conn).BeginTransaction();
                        cmd.ExecuteNonQuery();
                        myTrans.Commit();

                        conn.Close();
                    }
                    catch (System.Exception ex)
                    {
                        conn.Close();
                    }
                }
                catch (System.Exception exc)
                {
                    // Failures outside the inner try, such as building the connection, are
                    // appended to the shared result that the final message shows.
                    resultadoVerificacaoEstrutura += " Falha ao Registrar a Versão instalada " + exc.Message;
                }
            }
        }
    }

    /// <summary>
    /// Classe para declarar as tabelas para novas instalações
    /// </summary>
    public class Tabela
    {
        public string Nome { get; set; }
        /// <summary>
        /// This order sets the order of the AdicionaColuna calls and of the names in the list sent
        /// to RemoveColunasInexistentes.
        /// </summary>
        public List<Campo> Campos { get; set; }
        public string Descricao { get; set; }
        public bool PodeZerarRegistros { get; set; }

        /// <summary>
        /// Starts with an empty Campos list; VerificaEstrutura needs at least one Campo with Chave
        /// set before the table can be processed.
        /// </summary>
        public Tabela(string nome, string descricao = "", bool podeZerarRegistros = false)
        {
            Nome = nome;
            Campos = new List<Campo>();
            Descricao = descricao;
            PodeZerarRegistros = podeZerarRegistros;
        }
    }

    public class Campo
    {
        public string Nome { get; set; }
        public string Atributos { get; set; }
        /// <summary>
        /// Marks a key field; only the first Campo with this set is sent to CriaTabela.
        /// </summary>
        public bool Chave { get; set; }

        public Campo(string nome, string atributos, bool chave = false)
        {
            Nome = nome;
            Chave = chave;
            Atributos = atributos;
        }
    }
}
