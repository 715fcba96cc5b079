/*
 * Main window class for the application. It keeps the status text, which raises a change event,
 * plus references to the main panel and tab control. At construction it loads instances of one
 * base class from the assemblies the entry assembly references. Automatic tasks are registered by
 * type and run on a background worker, gated by a shared log file that records when the last run
 * started and ended. It also builds the footer data about licence validity and bills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using MahApps.Metro.Controls;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium
{
    public class Principal : MetroWindow
    {
        public static bool TeclaUpPressionada = false;
        private string _statusAtual;
        /// <summary>
        /// Filled only by AdicionaMovimentoAutomatico. Each type is later created with Activator
        /// and cast to IMovimentoAutomatico, so it needs a parameterless constructor and must
        /// implement that interface.
        /// </summary>
        private List<Type> TiposMovimentosAutomaticos;
        public event EventHandler StatusAtualAlterado;

        public string StatusAtual
        {
            get => _statusAtual;
            // Every assignment raises StatusAtualAlterado, even when the value is unchanged. The
            // sender and arguments are null, so handlers must read StatusAtual themselves.
            set
            {
                _statusAtual = value;
                StatusAtualAlterado(null, null);
            }
        }

        /// <summary>
        /// Set by the static initializer when the type is first used, so it records roughly when
        /// the application started loading.
        /// </summary>
        public static DateTime HoraInicioCarga = DateTime.Now;

        public Brush CorMenu = (new BrushConverter().ConvertFromString("White") as Brush);
        public Grid PainelPrincipal;

        public TabControl PanoramaAtual;


        public Principal()
        {
            this.CriarInstancias<RegraExclusaoCreator>();
        }

        /// <summary>
        /// Only direct subclasses of T are matched, because BaseType must equal T; deeper
        /// descendants are skipped. Each match also needs a public parameterless constructor.
        /// Creating the instances runs their constructors. An assembly that throws
        /// ReflectionTypeLoadException has its loader errors shown in a dialog, and the loop moves
        /// on to the next assembly. Other exceptions propagate.
        /// </summary>
        private void CriarInstancias<T>()
        {
            List<T> tipos = new List<T>();
            foreach (AssemblyName assemblyName in Assembly.GetEntryAssembly().GetReferencedAssemblies())
            {
                try
                {
                    var tipos2 = Assembly.Load(assemblyName.ToString()).GetTypes().Where(t => t.BaseType == typeof(T) && t.GetConstructor(Type.EmptyTypes) != null).Select(t => (T)Activator.CreateInstance(t)).ToList();
                    tipos.AddRange(tipos2);
                }
                catch (ReflectionTypeLoadException e)
                {
                    List<string> mensagensErro = new List<string>();
                    foreach (Exception ex in e.LoaderExceptions.ToList())
                    {
                        mensagensErro.Add(ex.ToString());
                    }
                    ExcecaoValrazo.mostrarMensagem("Falha ao Criar Instâncias ", mensagensErro, e, false);
                }
            }
        }



        /// <summary>
        /// Expects PanoramaAtual to be set and every tab's content to be a Panorama. It calls
        /// Recarrega on each button in that panel's Principal collection.
        /// </summary>
        public void AtualizaPermissoesBotoes()
        {
            foreach (TabItem painelCampos in PanoramaAtual.Items)
            {
                Panorama painelBotoes = painelCampos.Content as Panorama;
                foreach (PrincipalButton botao in painelBotoes.Principal)
                {
                    botao.Recarrega();
                }
            }
        }

        /// <summary>
        /// The list is created on first use. Duplicates are kept, so a type added twice runs twice.
        /// </summary>
        public void AdicionaMovimentoAutomatico(Type tipoMovimentoAutomatico)
        {
            if (this.TiposMovimentosAutomaticos == null)
            {
                this.TiposMovimentosAutomaticos = new List<Type>();
            }
            this.TiposMovimentosAutomaticos.Add(tipoMovimentoAutomatico);
        }

        public void ExecutaMovimentosAutomaticos()
        {
            // Stays true when there is no log, the read fails or the log is empty, so the tasks
            // run in those cases.
            bool podeExecutar = true;
            string arquivoLog = Path.Combine(Login.PastaArquivosComunsValrazo, "Log", Login.NomeSistema + "_TarefasAutomaticas.log");
            if (File.Exists(arquivoLog))
            {
                string conteudoLog = "";
                try
                {
                    StreamReader leitor = new StreamReader(arquivoLog);
                    // Upper-casing makes the marker search independent of case.
                    conteudoLog = leitor.ReadToEnd().ToUpper();
                    leitor.Close();
                }
                catch (Exception) { }
                if (!string.IsNullOrEmpty(conteudoLog))
                {
                    int inicioIndex = conteudoLog.IndexOf("HORA_INICIO:", StringComparison.InvariantCulture);
                    int fimIndex = conteudoLog.IndexOf("HORA_TERMINO:", StringComparison.InvariantCulture);
                    // The offsets 12 and 13 are the lengths of "HORA_INICIO:" and "HORA_TERMINO:".
                    // Each read takes the 19 characters that follow its marker.
                    string horaInicio = conteudoLog.Substring(inicioIndex + 12, 19);
                    string horaFim = conteudoLog.Substring(fimIndex + 13, 19);

                    DateTime dataInicio = DateTime.MinValue;
                    DateTime dataFim = DateTime.MinValue;
                    DateTime.TryParse(horaInicio, out dataInicio);
                    DateTime.TryParse(horaFim, out dataFim);

                    // An empty end marker fails TryParse, and the run is then assumed to have
                    // taken 7 minutes. Example: start at 10:00 and end at 10:05 gives 5, so tasks
                    // may run again only after 10:08. With no end time they may run only after
                    // 10:10.
                    double tempoGasto = dataFim != DateTime.MinValue ? dataFim.Subtract(dataInicio).TotalMinutes : 7;
                    podeExecutar = DateTime.Now.Subtract(dataInicio).TotalMinutes > (tempoGasto + 3); //TEMPO GASTO + QUE 3 MINUTOS (TOLERÂNCIA)
                }
            }
            if (!podeExecutar) return;

            DateTime dataHoraInicioOperacao = DateTime.Now;
            string movimentosExec = "Tarefas Executadas:";
            var resultado = "";
            DateTime dataServer = DateTime.Now;
            BackgroundWorker back = new BackgroundWorker();
            // Before running any task, the log is overwritten with the start time and an empty end
            // marker. Another check during the run therefore sees it as unfinished. This needs at
            // least one prior AdicionaMovimentoAutomatico call, since the list is only created
            // there.
            back.DoWork += (a, b) =>
            {
                //Grava em arquivo para não rodar mais de uma vez
                StreamWriter chamada = null;
                try
                {
                    chamada = new StreamWriter(arquivoLog);
                    chamada.Write("HORA_INICIO:" + dataHoraInicioOperacao.ToString() + "\r\nHORA_TERMINO:" + "\r\nPONTO_DE_ACESSO:" + Environment.GetEnvironmentVariable("COMPUTERNAME"));
                }
                finally
                {
                    chamada?.Close();
                }

                foreach (Type tipo in this.TiposMovimentosAutomaticos)
                {
                    // Tasks run one after another on the worker thread, each from a fresh
                    // instance. An exception stops the remaining tasks and reaches
                    // RunWorkerCompleted as Error.
                    IMovimentoAutomatico mov = (IMovimentoAutomatico)Activator.CreateInstance(tipo);
                    var res = mov.ExecutaMovimento();
                    // Only results other than "Sucesso" are gathered for the alert. Every result,
                    // with its type name, goes into movimentosExec for the log.
                    resultado += (res != "Sucesso" ? res : "");
                    movimentosExec += mov.ToString().Replace(".MovimentoAutomatico", "") + ":" + res + " ";
                }
            };
            // On error or any non-success result, an alert is shown and the log keeps its empty
            // end marker. Only a fully successful run writes the end time, elapsed time, machine
            // name and task list.
            back.RunWorkerCompleted += (a, b) =>
            {
                if (b.Error != null)
                {
                    MensagemAlerta.Exibe(b.Error.Message, CorFundo.AMARELO, 0);
                    return;
                }
                if (!string.IsNullOrEmpty(resultado))
                {
                    MensagemAlerta.Exibe(resultado, CorFundo.AMARELO, 0);
                    return;
                }
                DateTime dataFinalOperacao = DateTime.Now;
                string resultadoExecucao = "HORA_INICIO: " + dataHoraInicioOperacao.ToString() + "\r\nHORA_TERMINO:" + dataFinalOperacao.ToString() + "\r\nTEMPO GASTO:" + GerenciadorTempo.TempoDecorridoHhMmSs(dataHoraInicioOperacao, dataFinalOperacao)
                + "\r\nPONTO_DE_ACESSO:" + Environment.GetEnvironmentVariable("COMPUTERNAME")
                + "\r\n" + movimentosExec;
                try
                {
                    StreamWriter chamada = new StreamWriter(arquivoLog);
                    chamada.Write(resultadoExecucao);
                    chamada.Close();
                }
                catch (Exception) { }
            };
            back.RunWorkerAsync();
        }

        public static void CriaTelaPrincipal()
        {
        }

        public static InfoRodape ObterInformacoesRodape()
        {
            // If no branch applies, the result keeps its defaults: flags false, message and
            // brushes null.
            InfoRodape retorno = new InfoRodape();

            // The admin database branch always shows the licence line with the day's password and
            // returns before any validity or bill logic.
            if (Login.BancoAdmValrazo)
            {
                retorno.MostrarLicenca = true;
                retorno.MensagemValidadeLicenca = $"Senha do Dia: {Login.ObterSenhaDoDia()}";
                retorno.CorFundo = Brushes.Transparent;
                retorno.CorTexto = Brushes.Black;
                return retorno;
            }

            if (!GerenciadorObjetos.EstaNullOuMinValue(Login.ValidadeLicenca))
            {
                retorno.MensagemValidadeLicenca = "Validade da Licença:" + Login.ValidadeLicenca.ToShortDateString();
                retorno.CorTexto = Brushes.Black;
                retorno.CorFundo = Brushes.Transparent;
                // Example: today is the 10th. A validity of the 7th passes only the first test,
                // giving a dark gray background. A validity of the 6th passes both, and the second
                // test overrides it with a dark red background and yellow text.
                if (Login.ValidadeLicenca < DateTime.Today.AddDays(-2))
                {
                    retorno.MostrarLicenca = true;
                    retorno.CorFundo = Brushes.DarkGray;
                }
                if (Login.ValidadeLicenca < DateTime.Today.AddDays(-3))
                {
                    retorno.MostrarLicenca = true;
                    retorno.CorTexto = Brushes.Yellow;
                    retorno.CorFundo = Brushes.DarkRed;
                }
                // Bills available from the HTTP service for the upper-cased database name take
                // precedence. Otherwise "Solicitar Boleto" appears when validity is before two
                // days from today.
                if (GerenciadorPermissoes.DonwloadBoletoValrazo())
                {
                    if (GerenciadorHttp.BoletosValrazoDisponiveis(global::Titanium.Settings.Default.nomeBanco.ToUpper()).Any())
                    {
                        retorno.MostrarBoleto = true;
                        retorno.MensagemBoleto = "Boleto Disponível";
                    }
                    else if (Login.ValidadeLicenca < DateTime.Today.AddDays(2))
                    {
                        retorno.MostrarBoleto = true;
                        retorno.MensagemBoleto = "Solicitar Boleto";
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Plain data carrier for the footer. Its brushes stay null unless ObterInformacoesRodape
        /// assigns them.
        /// </summary>
        public class InfoRodape
        {
            public string MensagemValidadeLicenca { get; set; }
            public System.Windows.Media.Brush CorFundo { get; set; }
            public System.Windows.Media.Brush CorTexto { get; set; }

            public string MensagemBoleto { get; set; }
            public bool MostrarBoleto { get; set; }

            public bool MostrarLicenca { get; set; }
        }

    }
}
