/*
 * Keeps the license expiry date in Login.ValidadeLicenca up to date and acts on it.
 * BaixaLicencaFTP fetches a .LIC text file named after the database into the temp folder.
 * DescriptoLicencaArquivoLic parses that file into the static Login fields. CheckLicenca runs both
 * on a BackgroundWorker, then stores the date encrypted in the column for the current system name
 * on the first sistema_clientepacto row, or reads it back from there. SistemaBloqueado uses the
 * date to decide whether to warn or block, and GravaLicencaFTP writes one product's entry into a
 * license file and publishes it through a network share or FTP.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Titanium.Cadastra.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Utilitarios.FtpWeb;
using MessageBox = System.Windows.MessageBox;
using Timer = System.Threading.Timer;

namespace Titanium
{
    /// <summary>
    /// Its instance state is only the current task text and its change event; every other method is
    /// static and works through the Login fields.
    /// </summary>
    public class GerenciadorLicenca
    {
        /// <summary>
        /// Backing field for TarefaAtual, so the setter can raise the change event after storing.
        /// </summary>
        private string tarefaAtual;
        public Principal Owner { get; set; }

        #region Delegates & Events

        /// <summary>
        /// The value is stored before the event fires, so handlers that read TarefaAtual see the
        /// new text. The event fires even when the same text is set again.
        /// </summary>
        public string TarefaAtual
        {
            get { return tarefaAtual; }
            set
            {
                tarefaAtual = value;
                // With no subscribers the event field is null, so the check avoids a
                // NullReferenceException.
                if (TarefaAtualModificada != null)
                    TarefaAtualModificada(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// CheckLicenca subscribes to this event to forward each task change as worker progress.
        /// </summary>
        public event EventHandler TarefaAtualModificada;
        #endregion

        /// <summary>
        /// Returns as soon as the worker starts, so the caller gets control back before
        /// Login.ValidadeLicenca is updated. The worker downloads the license, falls back to the
        /// saved copy, then syncs the database column; the completion handler warns or writes a
        /// grace date. With exibeAviso false, as SistemaBloqueado passes, no expiry dialog is
        /// shown.
        /// </summary>
        public static void CheckLicenca(TitaniumEntidades contexto ,bool exibeAviso = true)
        {
            // WorkerReportsProgress must be true, because ReportProgress throws
            // InvalidOperationException on a worker that does not report progress.
            var verificaLicencaWorker = new BackgroundWorker();
            verificaLicencaWorker.WorkerReportsProgress = true;
            // Captured by the DoWork closure. It is set by the download step and by the file
            // fallback, then read by every system branch.
            var resultado = false;

            // A new instance per check, so the event subscription made in DoWork lives and dies
            // with this worker.
            var gerenciadorLicenca = new GerenciadorLicenca();

            verificaLicencaWorker.DoWork += (o, args) =>
                                                {
                                                    // Subscribed on the worker thread, so each
                                                    // TarefaAtual change is passed on through
                                                    // ReportProgress with the task text as user state.
                                                    gerenciadorLicenca.TarefaAtualModificada += (b, c) => verificaLicencaWorker.ReportProgress(0, gerenciadorLicenca.TarefaAtual);
                                                    
                                                    // BaixaLicencaFTP returns true unless its outer
                                                    // block throws or the access-log upload fails. A
                                                    // true result therefore does not mean a license file
                                                    // arrived.
                                                    resultado = gerenciadorLicenca.BaixaLicencaFTP(true);

                                                    // Only after a failed download is the saved copy
                                                    // read. That copy is the file BaixaLicencaFTP moves
                                                    // into the common Atualizacao folder after a
                                                    // successful parse.
                                                    if (!resultado)
                                                    {
                                                        string arquivoLic = Path.Combine(Login.PastaArquivosComunsValrazo,"Atualizacao", Settings.Default.nomeBanco.ToUpper() + ".LIC");
                                                        if (File.Exists(arquivoLic))
                                                        {
                                                            resultado = DescriptoLicencaArquivoLic(arquivoLic);
                                                        }
                                                    }

                                                    // The timeout stays set on the passed context after
                                                    // this call, so later queries on the same context
                                                    // keep the longer limit.
                                                    contexto.CommandTimeout = 400;
                                                    try
                                                    {
                                                        // First throws when the table has no rows. The catch
                                                        // below then skips the whole database sync, and the
                                                        // completion handler still runs.
                                                        var licencaValrazo = contexto.sistema_clientepacto.First();

                                                        // Every named system follows the same rule on its
                                                        // own column. If the check succeeded or the column
                                                        // is empty, the current date is encrypted and saved;
                                                        // an empty column first sets the date to today plus
                                                        // 15 days (10 March gives 25 March). Otherwise the
                                                        // stored value is decrypted into
                                                        // Login.ValidadeLicenca.
                                                        if (Login.NomeSistema == "Supra")
                                                        {
                                                            // When resultado is true but no file supplied a
                                                            // date, whatever Login.ValidadeLicenca already holds
                                                            // is what gets written.
                                                            if (resultado || string.IsNullOrEmpty(licencaValrazo.vali_licenca_supra))
                                                            {
                                                                if (string.IsNullOrEmpty(licencaValrazo.vali_licenca_supra))
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                // ToShortDateString uses the current culture, and
                                                                // DateTime.TryParse on read-back also uses the
                                                                // current culture, so the stored text round-trips
                                                                // only on machines with the same date format.
                                                                var criptoMD5 = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                licencaValrazo.vali_licenca_supra = criptoMD5;
                                                                contexto.SaveChanges();
                                                            }
                                                            else if (!string.IsNullOrEmpty(licencaValrazo.vali_licenca_supra))
                                                            {
                                                                // If decryption yields text that does not parse,
                                                                // TryParse sets n to DateTime.MinValue. The
                                                                // completion handler then replaces it with a fresh
                                                                // 15-day date.
                                                                DateTime.TryParse(new ValrazoCrypto().Descriptografa(licencaValrazo.vali_licenca_supra), out DateTime n);
                                                                Login.ValidadeLicenca = n;
                                                            }

                                                        }
                                                        else if (Login.NomeSistema == "Sawer")
                                                        {
                                                            // Same three-way rule as the first branch, applied
                                                            // to the column for this system name.
                                                            if (resultado || string.IsNullOrEmpty(licencaValrazo.vali_licenca_sawer))
                                                            {
                                                                if (string.IsNullOrEmpty(licencaValrazo.vali_licenca_sawer))
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                var criptoMD5 = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                licencaValrazo.vali_licenca_sawer = criptoMD5;
                                                                contexto.SaveChanges();
                                                            }
                                                            else if (!string.IsNullOrEmpty(licencaValrazo.vali_licenca_sawer))
                                                            {
                                                                DateTime.TryParse(new ValrazoCrypto().Descriptografa(licencaValrazo.vali_licenca_sawer), out DateTime n);
                                                                Login.ValidadeLicenca = n;
                                                            }

                                                        }
                                                        else if (Login.NomeSistema == "SupraPdv")
                                                        {
                                                            if (resultado || string.IsNullOrEmpty(licencaValrazo.vali_licenca_suprapdv))
                                                            {
                                                                if (string.IsNullOrEmpty(licencaValrazo.vali_licenca_suprapdv))
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                var criptoMD5 = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                licencaValrazo.vali_licenca_suprapdv = criptoMD5;
                                                                contexto.SaveChanges();
                                                            }
                                                            else if (!string.IsNullOrEmpty(licencaValrazo.vali_licenca_suprapdv))
                                                            {
                                                                DateTime.TryParse(new ValrazoCrypto().Descriptografa(licencaValrazo.vali_licenca_suprapdv), out DateTime n);
                                                                Login.ValidadeLicenca = n;
                                                            }

                                                        }
                                                        else if (Login.NomeSistema == "G-Doc")
                                                        {
                                                            if (resultado || string.IsNullOrEmpty(licencaValrazo.vali_licenca_gdoc))
                                                            {
                                                                if (string.IsNullOrEmpty(licencaValrazo.vali_licenca_gdoc))
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                var criptoMD5 = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                licencaValrazo.vali_licenca_gdoc = criptoMD5;
                                                                contexto.SaveChanges();
                                                            }
                                                            else if (!string.IsNullOrEmpty(licencaValrazo.vali_licenca_gdoc))
                                                            {
                                                                DateTime.TryParse(new ValrazoCrypto().Descriptografa(licencaValrazo.vali_licenca_gdoc), out DateTime n);
                                                                Login.ValidadeLicenca = n;
                                                            }

                                                        }

                                                        else if (Login.NomeSistema == "Farm-S")
                                                        {
                                                            // Same rule as the branches above; only the column
                                                            // changes.
                                                            if (resultado || string.IsNullOrEmpty(licencaValrazo.vali_licenca_farms))
                                                            {
                                                                if (string.IsNullOrEmpty(licencaValrazo.vali_licenca_farms))
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                var criptoMD5 = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                licencaValrazo.vali_licenca_farms = criptoMD5;
                                                                contexto.SaveChanges();
                                                            }
                                                            else if (!string.IsNullOrEmpty(licencaValrazo.vali_licenca_farms))
                                                            {
                                                                DateTime.TryParse(new ValrazoCrypto().Descriptografa(licencaValrazo.vali_licenca_farms), out DateTime n);
                                                                Login.ValidadeLicenca = n;
                                                            }

                                                        }
                                                        else if (Login.NomeSistema == "Gourmet")
                                                        {
                                                            if (resultado || string.IsNullOrEmpty(licencaValrazo.vali_licenca_gourmet))
                                                            {
                                                                if (string.IsNullOrEmpty(licencaValrazo.vali_licenca_gourmet))
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                var criptoMD5 = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                licencaValrazo.vali_licenca_gourmet = criptoMD5;
                                                                contexto.SaveChanges();
                                                            }
                                                            else if (!string.IsNullOrEmpty(licencaValrazo.vali_licenca_gourmet))
                                                            {
                                                                DateTime.TryParse(new ValrazoCrypto().Descriptografa(licencaValrazo.vali_licenca_gourmet), out DateTime n);
                                                                Login.ValidadeLicenca = n;
                                                            }

                                                        }
                                                        else if (Login.NomeSistema == "Cash")
                                                        {
                                                            if (resultado || string.IsNullOrEmpty(licencaValrazo.vali_licenca_cash))
                                                            {
                                                                if (string.IsNullOrEmpty(licencaValrazo.vali_licenca_cash))
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                var criptoMD5 = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                licencaValrazo.vali_licenca_cash = criptoMD5;
                                                                contexto.SaveChanges();
                                                            }
                                                            else if (!string.IsNullOrEmpty(licencaValrazo.vali_licenca_cash))
                                                            {
                                                                DateTime.TryParse(new ValrazoCrypto().Descriptografa(licencaValrazo.vali_licenca_cash), out DateTime n);
                                                                Login.ValidadeLicenca = n;
                                                            }

                                                        }
                                                        else if (Login.NomeSistema == "Frota")
                                                        {
                                                            if (resultado || string.IsNullOrEmpty(licencaValrazo.vali_licenca_frota))
                                                            {
                                                                if (string.IsNullOrEmpty(licencaValrazo.vali_licenca_frota))
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                var criptoMD5 = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                licencaValrazo.vali_licenca_frota = criptoMD5;
                                                                contexto.SaveChanges();
                                                            }
                                                            else if (!string.IsNullOrEmpty(licencaValrazo.vali_licenca_frota))
                                                            {
                                                                DateTime.TryParse(new ValrazoCrypto().Descriptografa(licencaValrazo.vali_licenca_frota), out DateTime n);
                                                                Login.ValidadeLicenca = n;
                                                            }

                                                        }
                                                        else if (Login.NomeSistema == "Personal")
                                                        {
                                                            if (resultado || string.IsNullOrEmpty(licencaValrazo.vali_licenca_personal))
                                                            {
                                                                if (string.IsNullOrEmpty(licencaValrazo.vali_licenca_personal))
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                var criptoMD5 = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                licencaValrazo.vali_licenca_personal = criptoMD5;
                                                                contexto.SaveChanges();
                                                            }
                                                            else if (!string.IsNullOrEmpty(licencaValrazo.vali_licenca_personal))
                                                            {
                                                                DateTime.TryParse(new ValrazoCrypto().Descriptografa(licencaValrazo.vali_licenca_personal), out DateTime n);
                                                                Login.ValidadeLicenca = n;
                                                            }

                                                        }
                                                        else if (Login.NomeSistema == "SyvoVio")
                                                        {
                                                            // Same rule again.
                                                            if (resultado || string.IsNullOrEmpty(licencaValrazo.vali_licenca_syvovio))
                                                            {
                                                                if (string.IsNullOrEmpty(licencaValrazo.vali_licenca_syvovio))
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                var criptoMD5 = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                licencaValrazo.vali_licenca_syvovio = criptoMD5;
                                                                contexto.SaveChanges();
                                                            }
                                                            else if (!string.IsNullOrEmpty(licencaValrazo.vali_licenca_syvovio))
                                                            {
                                                                DateTime.TryParse(new ValrazoCrypto().Descriptografa(licencaValrazo.vali_licenca_syvovio), out DateTime n);
                                                                Login.ValidadeLicenca = n;
                                                            }

                                                        }
                                                        else if (Login.NomeSistema == "e-Park")
                                                        {
                                                            if (resultado || string.IsNullOrEmpty(licencaValrazo.vali_licenca_epark))
                                                            {
                                                                if (string.IsNullOrEmpty(licencaValrazo.vali_licenca_epark))
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                var criptoMD5 = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                licencaValrazo.vali_licenca_epark = criptoMD5;
                                                                contexto.SaveChanges();
                                                            }
                                                            else if (!string.IsNullOrEmpty(licencaValrazo.vali_licenca_epark))
                                                            {
                                                                DateTime.TryParse(new ValrazoCrypto().Descriptografa(licencaValrazo.vali_licenca_epark), out DateTime n);
                                                                Login.ValidadeLicenca = n;
                                                            }

                                                        }
                                                        else if (Login.NomeSistema == "ContaCerta")
                                                        {
                                                            // The last named branch. Any other name falls
                                                            // through to the dialog below.
                                                            if (resultado || string.IsNullOrEmpty(licencaValrazo.vali_licenca_contacerta))
                                                            {
                                                                if (string.IsNullOrEmpty(licencaValrazo.vali_licenca_contacerta))
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                var criptoMD5 = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                licencaValrazo.vali_licenca_contacerta = criptoMD5;
                                                                contexto.SaveChanges();
                                                            }
                                                            else if (!string.IsNullOrEmpty(licencaValrazo.vali_licenca_contacerta))
                                                            {
                                                                DateTime.TryParse(new ValrazoCrypto().Descriptografa(licencaValrazo.vali_licenca_contacerta), out DateTime n);
                                                                Login.ValidadeLicenca = n;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // For an unmatched name nothing is read from or
                                                            // written to the database, so Login.ValidadeLicenca
                                                            // keeps whatever the file parse set.
                                                            MessageBox.Show("ATENÇÃO Desenvolvimento !!! A Validação de Licença ainda não foi implementada para o " + Login.NomeSistema,
                                                                            "Aviso de Expiração de Licença...");
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {

                                                    }
                                                };
            // Progress reports have an empty handler, so the forwarded task text is not shown
            // anywhere.
            verificaLicencaWorker.ProgressChanged += (o, args) => {};
            // Runs after DoWork ends, including when DoWork threw outside its try block. When the
            // worker was started from the UI thread, this handler runs on that thread.
            verificaLicencaWorker.RunWorkerCompleted += (b, c) =>
                                                            {
                                                                // Example with today on the 20th: a validity of the
                                                                // 10th is before the 16th and outside the last 7
                                                                // days, so the message shows on any day. A validity
                                                                // of the 14th falls inside that window, so it shows
                                                                // only on a business day. A validity of the 17th is
                                                                // not before the 16th, so nothing shows.
                                                                if (!Login.ValidadeLicenca.EstaNullOuMinValue())
                                                                {
                                                                    if (exibeAviso)
                                                                        if (GerenciadorData.EhDiaUtil(DateTime.Today) || !(Login.ValidadeLicenca <= DateTime.Today && Login.ValidadeLicenca > DateTime.Today.AddDays(-7)))
                                                                            if ((Login.ValidadeLicenca < DateTime.Today.AddDays(-4)))
                                                                                MessageBox.Show("A Licença de Uso do " + Login.NomeSistema.ToUpper() + " Titanium expirou em " + Login.ValidadeLicenca.ToShortDateString()+".",
                                                                            "Aviso de Expiração da Licença...", MessageBoxButton.OK);
                                                                }
                                                                else
                                                                {
                                                                    // A date that is still unset gets a 15-day grace
                                                                    // period from today. It is stored encrypted in the
                                                                    // column for the current system name.
                                                                    Login.ValidadeLicenca = DateTime.Today.AddDays(15);
                                                                    var licencaCripto = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());
                                                                    // The branch order differs from DoWork, but each
                                                                    // name maps to the same column it uses there.
                                                                    if (Login.NomeSistema == "Supra")
                                                                        contexto.sistema_clientepacto.First().vali_licenca_supra = licencaCripto;
                                                                   else if (Login.NomeSistema == "Sawer")
                                                                        contexto.sistema_clientepacto.First().vali_licenca_sawer = licencaCripto;
                                                                    else if (Login.NomeSistema == "SupraPdv")
                                                                        contexto.sistema_clientepacto.First().vali_licenca_suprapdv = licencaCripto;
                                                                    else if (Login.NomeSistema == "G-Doc")
                                                                        contexto.sistema_clientepacto.First().vali_licenca_gdoc = licencaCripto;
                                                                    else if (Login.NomeSistema == "Gourmet")
                                                                        contexto.sistema_clientepacto.First().vali_licenca_gourmet = licencaCripto;
                                                                    else if (Login.NomeSistema == "Farm-S")
                                                                        contexto.sistema_clientepacto.First().vali_licenca_farms = licencaCripto;
                                                                    else if (Login.NomeSistema == "Cash")
                                                                        contexto.sistema_clientepacto.First().vali_licenca_cash = licencaCripto;
                                                                    else if (Login.NomeSistema == "Frota")
                                                                        contexto.sistema_clientepacto.First().vali_licenca_frota = licencaCripto;
                                                                    else if (Login.NomeSistema == "Personal")
                                                                        contexto.sistema_clientepacto.First().vali_licenca_personal = licencaCripto;
                                                                    else if (Login.NomeSistema == "SyvoVio")
                                                                        contexto.sistema_clientepacto.First().vali_licenca_syvovio = licencaCripto;
                                                                    else if (Login.NomeSistema == "e-Park")
                                                                        contexto.sistema_clientepacto.First().vali_licenca_epark = licencaCripto;
                                                                    else if (Login.NomeSistema == "ContaCerta")
                                                                        contexto.sistema_clientepacto.First().vali_licenca_contacerta = licencaCripto;
                                                                    // Saves even when the name matched no branch; the
                                                                    // context then simply has no pending change to this
                                                                    // row.
                                                                    contexto.SaveChanges();
                                                                }
                                                            };
            // Starts the worker. Code right after CheckLicenca returns still sees the previous
            // Login.ValidadeLicenca.
            verificaLicencaWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Works in two phases, each covered by try blocks. The first downloads and parses the
        /// license file. The second builds the access log, prunes stale access points and uploads
        /// the log once per day. Both files are named from Settings.Default.nomeBanco.
        /// </summary>
        public bool BaixaLicencaFTP(bool exibeMensagemErro)
        {
            var caminho = Path.GetTempPath();
            try
            {
                // Baixar Licença LIC
                var arquivoLicNome = Settings.Default.nomeBanco.ToUpper() + ".LIC";
                var arquivoLic = Path.Combine(caminho, arquivoLicNome);
                // Removes any older temp copy first, so the File.Exists checks below reflect only
                // this download.
                GerenciadorArquivos.DeletarArquivo(arquivoLic);

                FtpWeb.DownloadArquivo("LICENCAS/" + arquivoLicNome, arquivoLic);

                // Polls once per second, at most three times, for the file to appear. After that
                // it proceeds, whether or not the file exists.
                short n = 0;
                while (!File.Exists(arquivoLic) && n < 3)
                {
                    System.Threading.Thread.Sleep(1000); // Aguarda 1 seg para nova tentativa
                    n++;
                }

                var pastaLicenca = Path.Combine(Login.PastaArquivosComunsValrazo,"Atualizacao");
                var arquivoLicFinal = Path.Combine(pastaLicenca, arquivoLicNome);

                // Only a file that parses is moved to the common folder. Parsing also sets
                // Login.ValidadeLicenca as a side effect, and a file that fails to parse stays in
                // the temp folder.
                if (File.Exists(arquivoLic))
                    if (DescriptoLicencaArquivoLic(arquivoLic))
                    {
                        // When the common folder is missing, the move is skipped and the delete
                        // below discards the downloaded copy.
                        if (Directory.Exists(pastaLicenca))
                            GerenciadorArquivos.MoverArquivo(arquivoLic, arquivoLicFinal);
                        GerenciadorArquivos.DeletarArquivo(arquivoLic);
                    }

                // Failures while building the log are reported only when the license has already
                // expired. The method then still returns true.
                try
                {
                    // Grava e envia Log Acesso do Cliente
                    var arquivoAcessoNome = Settings.Default.nomeBanco.ToUpper() + "_" + Login.NomeSistema.ToUpper() + "_" + SystemInformation.ComputerName.RemoveAcentos().ToUpper() + ".LOG";
                    var arquivoAcesso = Path.Combine(caminho, arquivoAcessoNome);
                    // The VALIDADE_LICENCA_ line uses the same key format
                    // DescriptoLicencaArquivoLic searches for. The system name is upper-cased with
                    // hyphens removed, so X-Y becomes VALIDADE_LICENCA_XY.
                    var estruturaAcesso = "Sistema:" + Login.NomeSistema.ToUpper() + " Titanium " + Login.VersaoSistema +
                                          "\r\nVALIDADE_LICENCA_" + Login.NomeSistema.Replace("-","").ToUpper() + ":" + Login.ValidadeLicenca.ToShortDateString() +
                                          "\r\nAcessado em " + DateTime.Now +
                                          " por " + Login.UsuarioRegistrado.nome_usuario +
                                          "\r\nPonto de Acesso :" + SystemInformation.ComputerName +
                                          " Tempo de Carga:" + GerenciadorTempo.TempoDecorridoHhMmSs(Login.HoraLogin, DateTime.Now) +
                                          "\r\nMAC ADDRESS :" + Login.PontoDeAcesso.nume_mac_address +
                                          "\r\nNome do Servidor:" + Settings.Default.enderecoBanco +
                                          "\r\nBanco de Dados  :" + Settings.Default.nomeBanco +
                                          "\r\nEmpresa :" + Login.EmpresaRegistrada.nome_fantasia + " Fone:" + Login.EmpresaRegistrada.fone_primario +
                                          "\r\nCliente Valrazo :" + Login.EmpresaRegistrada.sistema_clientepacto.nome_fantasia +
                                          "\r\nCadastrado em :" + Login.ClienteValrazo.data_cadastro.GetValueOrDefault().ToShortDateString() + "\r\n";

                    // Count and listing of the access points kept active, appended to the log
                    // after the loop.
                    var xPAtivo = 0;
                    var lstPontosAcesso = "";

                    // Newest logins first, so the list in the log reads from most to least recent.
                    var pontosAtivos = Login.ContextoTitanium.sistema_ponto_de_acesso.OrderByDescending(d => d.data_hora_login).ToList();
                    foreach (var pontoAtivo in pontosAtivos)
                    {
                        // Assigns MinValue on the tracked entity. That change can be persisted by
                        // the next SaveChanges on this context.
                        if (!pontoAtivo.data_hora_login.HasValue)
                            pontoAtivo.data_hora_login = DateTime.MinValue;
                        // An access point stays active only if it is flagged active and logged in
                        // at most 90 days ago. A login 91 days ago, or a missing one set to
                        // MinValue, deactivates it.
                        if (DateTime.Today.Subtract(pontoAtivo.data_hora_login.Value).Days <= 90 && pontoAtivo.stat_ativo.EhVerdadeiro())
                        {
                            xPAtivo++;
                            // Names are cut to 20 characters and padded to 20, so the columns line
                            // up in the text log.
                            lstPontosAcesso = lstPontosAcesso + " Ponto de Acesso:" + pontoAtivo.nome_ponto_de_acesso.Trunca(20).PadRight(20, ' ') +
                                              " Cadastro:" + pontoAtivo.data_cadastro + " " +
                                              pontoAtivo.nome_usuario_cadastro.Trunca(20).PadRight(20, ' ') +
                                              "  Login:" + pontoAtivo.data_hora_login + " " +
                                              pontoAtivo.nome_usuario_login + "\r\n";
                        }
                        else
                        {
                            // Deactivates the point and records its end date as the last login,
                            // unless an end date already exists. Changes are saved per point.
                            pontoAtivo.stat_ativo = false;
                            if (pontoAtivo.data_final_atividade.EstaNullOuMinValue())
                                pontoAtivo.data_final_atividade = pontoAtivo.data_hora_login;
                            Login.ContextoTitanium.SaveChanges();
                        }
                    }
                    // The count is padded to three digits, so 7 becomes 007.
                    estruturaAcesso = estruturaAcesso + @"PONTOS_DE_ACESSO_ATIVOS:" + xPAtivo.ToString().PadLeft(3, '0') + "\r\n";
                    estruturaAcesso = estruturaAcesso + lstPontosAcesso;

                    // Counts active companies in one query and lists them in a second, so both
                    // reflect the table at nearly the same moment.
                    estruturaAcesso = estruturaAcesso + @"EMPRESAS_ATIVAS:" + Login.ContextoTitanium.sistema_empresa.Count(p => p.stat_ativa).ToString().PadLeft(3, '0') + "\r\n";
                    var empresasAtivas = Login.ContextoTitanium.sistema_empresa.Where(p => p.stat_ativa).ToList();
                    foreach (var empresaAtiva in empresasAtivas)
                    {
                        estruturaAcesso = estruturaAcesso + " EMPRESA_FILIAL:" + empresaAtiva.nome_razao_social + " / " +
                                          empresaAtiva.nome_fantasia + " / " +
                                          (string.IsNullOrEmpty(empresaAtiva.nume_cnpj) ? "CPF:" + empresaAtiva.nume_cpf : "CNPJ:" + empresaAtiva.nume_cnpj) +
                                          " /  DATA_CADASTRO:" + empresaAtiva.data_inicio + "\r\n";
                    }

                    // Certificate lines are in their own try, so a failure here leaves the earlier
                    // sections of the log intact.
                    try
                    {
                        var emissor_nfs = Login.ContextoTitanium.fiscal_emissor_nf.ToList();
                        foreach (var itemCertificado in emissor_nfs)
                        {
                            // One lookup per emitter. Emitters without a matching company or
                            // without a certificate date add no line.
                            var empresa = Login.ContextoTitanium.sistema_empresa.FirstOrDefault(q => q.codi_empresa == itemCertificado.codi_empresa);
                            if (empresa != null)
                                if (!itemCertificado.data_validade_certificado_digital.EstaNullOuMinValue())
                                {
                                    estruturaAcesso = estruturaAcesso + "\r\nCERTIFICADO_INSTALADO:" + empresa.nome_razao_social + " / " +
                                                      empresa.nome_fantasia + " / " +
                                                      (string.IsNullOrEmpty(empresa.nume_cnpj) ? "CPF:" + empresa.nume_cpf : "CNPJ:" + empresa.nume_cnpj) +
                                                      " /  VALIDADE_CERTIFICADO:" + itemCertificado.data_validade_certificado_digital.Value.ToShortDateString();
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        
                    }


                    // The log is always written locally, even on days when no upload happens.
                    GerenciadorArquivos.GravarArquivoTxt(estruturaAcesso, arquivoAcesso);
                    // Defaults to yesterday, so a failed date lookup on the server leads to an
                    // upload.
                    var dataAcesso = DateTime.Today.AddDays(-1);
                    try
                    {
                        dataAcesso = FtpWeb.ObterDataDoArquivo("ACESSOCLI/" + arquivoAcessoNome);
                    }
                    catch (Exception ex)
                    {
                        dataAcesso = DateTime.Today.AddDays(-1);
                    }

                    // Uploads at most once a day per log name. If the server file's date is
                    // already today, the local file is just left in temp.
                    if (dataAcesso.Date != DateTime.Today)
                        try
                        {
                            FtpWeb.UploadArquivo(Login.ServidorFtpValrazo,Login.PortaFtpValrazo,Login.UsuarioFtpValrazo,Login.SenhaFtpValrazo, "ACESSOCLI/", arquivoAcesso);
                        }
                        catch (Exception ex)
                        {
                            // A failed upload makes the method return false, which sends
                            // CheckLicenca to the saved license copy.
                            return false;
                        }

                }
                catch (Exception ex)
                {
                    // Errors in this phase are shown only once the license date is already past.
                    if (Login.ValidadeLicenca < DateTime.Today)
                        ExcecaoValrazo.mostrarMensagem("Não foi possível atualizar a Licença de Uso do Sistema ", null, ex);
                }
            }
            catch
            {
                // Covers failures in the download phase, such as the FTP download or reading the
                // file.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads two file formats. The first is a VALIDADE_LICENCA_&lt;NAME&gt;: key followed by a
        /// date. The second is a &lt;software name&gt; - Expira em: line followed by digit-encoded
        /// data. Returns false only when a found value fails to parse, and true when neither
        /// pattern is present, with Login.ValidadeLicenca unchanged.
        /// </summary>
        public static bool DescriptoLicencaArquivoLic(string arquivoLic)
        {
            // A missing or locked file throws here, and the exception goes to the caller.
            var arqLic = new StreamReader(arquivoLic);
            var textoLic = arqLic.ReadToEnd();
            arqLic.Close();

            var padrao = "VALIDADE_LICENCA_" + Login.NomeSistema.Replace("-", "").ToUpper() + ":";
            if (textoLic.Contains(padrao))
            {
                // The ten characters after the key are taken as the date, so a key followed by
                // 31/12/2030 yields 31/12/2030. Fewer than ten characters after the key makes
                // Substring throw.
                var x = textoLic.IndexOf(padrao, StringComparison.InvariantCulture) + padrao.Length;
                // The out target is Login.ValidadeLicenca itself, so a failed parse also leaves it
                // at DateTime.MinValue.
                if (!DateTime.TryParse(textoLic.Substring(x, 10), out Login.ValidadeLicenca))
                    return false;
            }
            else
            {
                // Obter Licenca sem chave Número Único
                padrao = new ConversorNomeSoftware().Convert(Login.CodigoSoftware, null, null, null) + " - " + "Expira em:";
                // This pattern is built from the name that ConversorNomeSoftware returns for
                // Login.CodigoSoftware, matching the entry layout written by GravaLicencaFTP.
                if (textoLic.Contains(padrao))
                {
                    try
                    {
                        var pSicro = textoLic.IndexOf(padrao, 0, StringComparison.Ordinal);
                        // Skips the pattern plus 13 characters: a 10-character short date and the
                        // " - " separator that GravaLicencaFTP writes. This lands on the
                        // authentication key.
                        pSicro = pSicro + padrao.Length + 13;
                        var sicro = textoLic.Substring(pSicro, textoLic.Length - pSicro);

                        // When more entries follow, only the first space-separated token is kept,
                        // reduced to its digits.
                        if (sicro.Contains("Expira em:"))
                            sicro = sicro.Split(' ')[0].RemoveNaoNumeros();

                        sicro = sicro.Replace("\r", "").Replace("\n", "");
                        var licenca = "";
                        // Each 3-digit group is a character code minus three times the number of
                        // characters decoded so far. For example, groups 065 then 071 give codes
                        // 65 and 68. A length that is not a multiple of 3 makes Substring throw,
                        // which returns false.
                        for (var i = 0; i < sicro.Length; i = i + 3)
                        {
                            var xcc = System.Convert.ToChar(int.Parse(sicro.Substring(i, 3)) - licenca.Length * 3).ToString();
                            licenca = licenca + xcc;
                        }

                        // Layout of the decoded text: characters 3 to 5 hold the software code, 6
                        // to 7 the day, 8 to 11 the year, 12 to 13 the month, then the key, then 2
                        // digits of license count and 4 digits of branch count.
                        var codigoSoftware = short.Parse(licenca.Substring(3, 3));
                        var dia = int.Parse(licenca.Substring(6, 2));
                        var mes = int.Parse(licenca.Substring(12, 2));
                        // The year is shifted by the length of the database name. Year 2020 with a
                        // four-letter name gives 2024.
                        var dataLicenca = new DateTime(int.Parse(licenca.Substring(8, 4)), mes, dia).AddYears(Settings.Default.nomeBanco.Length);
                        var chave = licenca.Substring(14, licenca.Length - 14 - 6);
                        // Both counts are stored even when the code or key checks below fail.
                        Login.QuantidadeLicencas = System.Convert.ToInt16(licenca.Substring(licenca.Length - 6, 2));
                        Login.QuantidadeEmpresasFiliais = System.Convert.ToInt16(licenca.Substring(licenca.Length - 4, 4));

                        // The date is applied only when both the software code and the database
                        // name match. A mismatch still returns true, with the date unchanged.
                        if (codigoSoftware == Login.CodigoSoftware)
                            if (chave == Settings.Default.nomeBanco.ToUpper())
                                Login.ValidadeLicenca = dataLicenca;
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds this product's entry line and fetches the existing license file, first from a
        /// share and then by FTP. It then replaces or appends the entry and publishes the file back
        /// by the same route. Any part of the route can be skipped when an earlier one succeeds.
        /// </summary>
        public static void GravaLicencaFTP(SelecaoLicencaSoftwareItem licencaSoftware, string codigoOffLine)
        {
            MensagemStatus.ExibeStatus("Verificando a Licença nos Servidores Valrazo...\n" + "Código de Liberação Off Line " + codigoOffLine, CorFundo.CINZA);
            // Baixa Licenca LIC
            var arquivoLicNome = licencaSoftware.Licenca + ".LIC";
            var arquivoLic = Path.Combine(Path.GetTempPath(), arquivoLicNome);
            // The 10-character short date followed by " - " is what DescriptoLicencaArquivoLic
            // skips over to reach the key.
            var licensaInfo = licencaSoftware.NomeSoftware + " - " + "Expira em:" + licencaSoftware.ValidadeLicenca.ToShortDateString() + " - " + licencaSoftware.ChaveAutenticacao;

            string arquivoLicServidor = Path.Combine(new string[] { "\\\\", Settings.Default.enderecoBanco, "webpacto", "licencas", arquivoLicNome });
            GerenciadorArquivos.DeletarArquivo(arquivoLic);

            bool remoto = false;

            // With BancoAdmValrazo set, the configured server share is tried first, then the fixed
            // SERVIDOR host. FTP is used only when both copies fail, or always when the flag is
            // off.
            if (Login.BancoAdmValrazo)
            {
                if (!GerenciadorArquivos.CopiarArquivo(arquivoLicServidor, arquivoLic, false))
                {
                    arquivoLicServidor = Path.Combine(new string[] { "\\\\SERVIDOR", "webpacto", "licencas", arquivoLicNome });
                    if (arquivoLicServidor != null && GerenciadorArquivos.CopiarArquivo(arquivoLicServidor, arquivoLic, true))
                    {
                    }
                    else
                    {
                        remoto = true;
                    }
                }
            }
            else
            {
                remoto = true;
            }

            if (remoto)
            {
                FtpWeb.DownloadArquivo("LICENCAS/" + arquivoLicNome, arquivoLic);
            }

            var textoLic = "";
            // Whether an existing file was found only changes the status colour and text: updating
            // versus registering.
            if (File.Exists(arquivoLic))
            {
                var arquivoLicInfo = new StreamReader(arquivoLic);
                textoLic = arquivoLicInfo.ReadToEnd();
                arquivoLicInfo.Close();
                MensagemStatus.ExibeStatus("Atualizando a Licença nos Servidores Valrazo...\n" + "Código de Liberação Off Line " + codigoOffLine, CorFundo.LARANJA);
            }
            else
            {
                MensagemStatus.ExibeStatus("Código de Liberação Off Line " + codigoOffLine + "\n" + "Registrando a Licença nos Servidores Valrazo...", CorFundo.VERDE);
            }

            var textoNovo = "";
            // Text before the product's entry is kept, and the new line is inserted. The remainder
            // is copied from the entry's start plus the new line's length. An entry at offset 0
            // leaves an empty prefix.
            if (textoLic.Contains(licencaSoftware.NomeSoftware + " - " + "Expira em:"))
            {
                var xx = textoLic.IndexOf(licencaSoftware.NomeSoftware + " - " + "Expira em:", 0, StringComparison.Ordinal);
                if (xx > 0)
                    textoNovo = textoLic.Substring(0, xx);

                textoNovo = textoNovo + licensaInfo;
                int xy = xx + licensaInfo.Length;
                textoNovo = textoNovo + textoLic.Substring(xy, textoLic.Length - xy);
            }
            else
            {
                // When other entries exist, this one is appended on a new line. Otherwise the
                // file's whole content becomes this single line.
                if (textoLic.Contains(" - " + "Expira em:"))
                    textoNovo = textoLic + "\r\n" + licensaInfo;
                else textoNovo = licensaInfo;
            }
            // Resets the flag so the upload route is chosen again, independently of how the
            // download went.
            remoto = false;
            // The merged text is written to the temp file, which is the source for both the share
            // copy and the FTP upload.
            GerenciadorArquivos.GravarArquivoTxt(textoNovo, arquivoLic);
            if (Login.BancoAdmValrazo)
            {
                arquivoLicServidor = Path.Combine(new string[] { "\\\\", Settings.Default.enderecoBanco, "webpacto", "licencas", arquivoLicNome });
                if (!GerenciadorArquivos.CopiarArquivo(arquivoLic, arquivoLicServidor, false))
                {
                    arquivoLicServidor = Path.Combine(new string[] { "\\\\SERVIDOR", "webpacto", "licencas", arquivoLicNome });
                    if (arquivoLicServidor != null && GerenciadorArquivos.CopiarArquivo(arquivoLic, arquivoLicServidor, true))
                    {
                    }
                    else
                    {
                        remoto = true;
                    }
                }
            }
            else
            {
                remoto = true;
            }

            if (remoto)
            {
                try
                {
                    // Uses the account name given here, not Login.UsuarioFtpValrazo, with the
                    // shared password.
                    FtpWeb.UploadArquivo(Login.ServidorFtpValrazo,Login.PortaFtpValrazo, "usuario_licencas", Login.SenhaFtpValrazo, "LICENCAS/", arquivoLic);
                }
                catch (Exception ex)
                {
                    // Upload errors are shown with the full exception text and not rethrown, so
                    // the caller cannot tell that publishing failed.
                    MensagemAlerta.Exibe("Houve erro na geração da Licença\n" + ex.ToString(), CorFundo.CINZA, 0);
                }
            }
        }

        /// <summary>
        /// With today on 20 March: a validity of 10 March is before 15 March, so the alert shows,
        /// but it is not before 17 February, so this returns false. A validity of 1 February alerts
        /// and returns true. On a non-business day, or with no known date, it returns false without
        /// an alert.
        /// </summary>
        public static bool SistemaBloqueado()
        {
            // Metodo Bloqueio
            if (!Login.ValidadeLicenca.EstaNullOuMinValue())
                if (Login.ValidadeLicenca < DateTime.Today)
                {
                    // Starts a fresh check without a dialog. It returns before the worker
                    // finishes, so the tests below use the date held now.
                    CheckLicenca(Login.ContextoTitanium,false);
                    var blockFuncStop = false;

                    // On non-business days nothing is shown or blocked, however long ago the
                    // license expired.
                    if (!GerenciadorData.EhDiaUtil(DateTime.Today))
                        return false;
                    if (Login.ValidadeLicenca < DateTime.Today.AddDays(-5))
                    {
                        MensagemAlerta.Exibe("A Licença de Uso do " + Login.NomeSistema.ToUpper() + " Titanium expirou em " + Login.ValidadeLicenca.ToShortDateString()+".\n\n" +
                                             "Para evitar o bloqueio das funcionalidades, solicite a renovação." +
                                             "\n\nNossa  equipe está a disposição para  auxiliar, via Fone e Whatsapp."+
                                             "\n\n   Financeiro:(00)5555-0100    Suporte Técnico:(00) 95555-0101.", CorFundo.CINZACLARO, 0);
                        // Blocking starts only more than 31 days past expiry. Between 6 and 31
                        // days the user only sees the alert.
                        if (Login.ValidadeLicenca < DateTime.Today.AddDays(-31))
                            blockFuncStop = true;
                    }

                    return blockFuncStop;
                }

            // A missing date or one that is today or later never blocks.
            return false;
        }

    }
}
