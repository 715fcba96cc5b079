/*
 * Lets the user pick a route/destination price report, loads every route from the database on a
 * BackgroundWorker and then shows the report. The generate button creates a second, never-shown
 * instance of this window to do the loading. That instance writes rows into the static
 * ListaRotasItens list, which both instances share. Each change to the loader's TarefaAtual raises
 * TarefaAtualModificada, which calls ReportProgress, so the labels and progress bar update on the
 * UI thread. When the worker finishes, the completion handler sorts the rows and binds them to the
 * selected Crystal report, or shows an alert or the error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CrystalDecisions.CrystalReports.Engine;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace SyvoVio.Cadastro.RotasDestinos.Relatorios
{
    public partial class RelatorioWindowAsync
    {
        #region Construtor

        public RelatorioWindowAsync()
        {
            InitializeComponent();
            // The progress panel stays hidden until a report is generated.
            progressoStackPanel.Visibility = Visibility.Hidden;
            Relatorios = new List<RelatorioBase>
            {
                new RelatorioBase("Tabela de Preços das Rotas/Destinos",
                    "Lista a Tabela de Preços por Rota/Destino.",
                    new RelatorioTabelaDePrecos(),false)
            };
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            // Selecting the only entry up front lets F9 create the report at once.
            selecaoRelatorioListBox.SelectedIndex = 0;
            selecaoRelatorioListBox.Focus();
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// This list is bound to the list box, and its items are the RelatorioBase entries that
        /// generation can use.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }

        /// <summary>
        /// These fields are static, so the visible window and the hidden loader instance share
        /// them: the loader fills ListaRotasItens, and the completion handler reads it back.
        /// </summary>
        public static RelatorioBase relatorio;
        public static List<ItemRotaDestino> ListaRotasItens;
        private string tarefaAtual;

        #region Propriedades (Relatório em Background)

        public bool GeracaoRptEmAndamento;
        public BackgroundWorker RelatorioWorker;
        public Exception ErroOcorrido;
        public int PercentualProgresso;

        public string TarefaAtual
        {
            get { return tarefaAtual; }
            set
            {
                tarefaAtual = value;
                // The event is raised with null sender and args. The only subscriber, added in
                // DoWork, ignores both and reads PercentualProgresso and TarefaAtual instead.
                if (TarefaAtualModificada != null) TarefaAtualModificada(null, null);
            }
        }

        public event EventHandler TarefaAtualModificada;

        #endregion

        #endregion

        #region Métodos

        private void selecaoRelatorioListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Every case is empty, so a selection change does nothing here. The selected item is
            // read only when the report is generated.
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
            }
        }
            
        #endregion

        #region Eventos

        // Neste método traduzo todas as teclas do teclado e executo determinado método/objeto de acordo com a tecla apertada.
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the same cancel-and-close path as the exit button, and F9 goes
            // through the same path as the generate button.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                sairButton_Click(null, null);
            }
            if (e.Key == Key.F9)
            {
                gerarRelatorioButton_Click(null, null);
                e.Handled = true;
            }
        }

        // Neste evento chamo o método de congelar a janela pai para dar "inatividade" a mesma e dar foco nesta janela.
        private void RelatorioWindow_Activated(object sender, EventArgs e)
        {
            // The owner is dimmed while this window is active and restored to full opacity when it
            // loses activation.
            if (Owner != null) Owner.Opacity = 0.3;
        }

        // Neste evento chamo o método de descongelar a janela pai para dar "atividade" a mesma e NÃO dar mais foco nela.
        private void RelatorioWindow_Deactivated(object sender, EventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }

        #endregion

        #region Validando a Tecla DUPLO <ENTER> na SelecãoRelatorioListBox

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Enter does not act on the list box. It simulates a Tab key press, which moves
                // focus on to the next control.
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }

        #endregion

        #region Gerar Múltiplos Relatórios
        private void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            // A second click while a worker is running is ignored, so two loads never fill the
            // shared list at once.
            if (RelatorioWorker != null && RelatorioWorker.IsBusy) return;

            relatorio = (RelatorioBase) selecaoRelatorioListBox.SelectedItem;
            if (relatorio == null) return;
            ReportClass classeRelatorio = relatorio.ClasseRelatorio;

            progressoStackPanel.Visibility = Visibility.Visible;

            ListaRotasItens = new List<ItemRotaDestino>();
            // The loader is a separate instance, so its PercentualProgresso, TarefaAtual and
            // ErroOcorrido stay apart from this window's own fields.
            RelatorioWindowAsync geradorRelatorio = new RelatorioWindowAsync();

            RelatorioWorker = new BackgroundWorker() {WorkerReportsProgress = true, WorkerSupportsCancellation = true};
            // Handing the loader the same worker lets its loop see CancellationPending when the
            // exit button calls CancelAsync.
            geradorRelatorio.RelatorioWorker = RelatorioWorker;

            RelatorioWorker.DoWork += (o, args) =>
            {
                // Assinando o evento que vai disparar os daddos para a UI do relatório:
                geradorRelatorio.TarefaAtualModificada += (r, q) =>
                {
                    // The handler runs on the worker thread. ReportProgress passes the values to
                    // the ProgressChanged handler, which updates the controls on the thread that
                    // started the worker.
                    RelatorioWorker.ReportProgress(geradorRelatorio.PercentualProgresso, geradorRelatorio.TarefaAtual);
                };

                // CarregaDadosRelatorio returns "Sucesso", or the exception that stopped the load,
                // which the error branches in RunWorkerCompleted then show.
                object resultado = geradorRelatorio.CarregaDadosRelatorio();

                if (((BackgroundWorker) o).CancellationPending)
                    args.Cancel = true;

                // Verifica se não deu erro:
                if (Equals(resultado, "Sucesso"))
                    args.Result = true;
                else
                {
                    // ErroOcorrido is set only in the loader's catch block. Otherwise the
                    // non-success result, such as "Cancelado", is passed on as it is.
                    args.Result = geradorRelatorio.ErroOcorrido ?? resultado;
                    geradorRelatorio.GeracaoRptEmAndamento = false;
                }

                //  Libera a Memória RAM (e tb de Meta Variables) do Gerenciador de Memórias do Windows na Tarefa atual que não está sendo utilizada (na sua essência):
                GerenciadorMemoria.LimpaLixo();
            };

            RelatorioWorker.ProgressChanged += (o, args) =>
            {
                ((Principal) Owner).StatusAtual = "Relatório de Vendas sendo gerado em segundo plano...";

                // TarefaAtual is built as "status|elapsed and counts". For example, "Processando
                // ... 12|00:00:03  Processando 2 de 5 lançamentos" puts the text before the pipe
                // in the status label and the rest in the time label. The first update for each
                // row has nothing after the pipe, so the time label is briefly empty.
                statusAtualLabel.Content = args.UserState.ToString().Split('|')[0];  // <-- Separa a String e pega antes do PIPE |.
                tempoDecorridoLabel.Content = args.UserState.ToString().Split('|')[1];  // <-- Separa a String e pega depois do PIPE |.
                progressoLabel.Content = args.ProgressPercentage + "%";
                progressoProgressBar.Value = args.ProgressPercentage;
            };

            RelatorioWorker.RunWorkerCompleted += (o, args) =>
            {
                // A cancelled run returns before reading args.Result, because reading Result after
                // cancellation makes BackgroundWorker throw.
                if (args.Cancelled) return;

                ((Principal) Owner).StatusAtual = "";

                #region Verificando se o Relatório foi gerado com sucesso chamando o Método Gerar Relatório:
                #region Validando a ExceCão:

                if (args.Result is Exception)
                {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o Relatório.", null, (Exception) args.Result,
                        false);
                    return;
                }

                #endregion

                #region Verificando se deu TUDO Certo com a geração do relatório

                // A bool result means the load succeeded. The list may still be empty if the table
                // has no routes.
                if (args.Result is bool)
                {
                    //Verifica se existe ItemVendas nos parâmetros de entrada do usuário - Exemplo Período Inválido a partir de uma Data Final:
                    if (ListaRotasItens.Any())
                    {
                        // Rows are sorted by municipality, then by the first letter of the route
                        // name, then by the full name. Routes with no municipality carry "", so
                        // they sort first.
                        ListaRotasItens = ListaRotasItens.OrderBy(p => p.nomeMunicipio).ThenBy(p => p.letraOrdenacao).ThenBy(p => p.nomeRotaDestino).ToList();
                        // The sorted rows become the data source of the ReportClass held by the
                        // selected RelatorioBase entry.
                        classeRelatorio.SetDataSource(ListaRotasItens);

                        relatorio.FonteDeDadosLocal = true;

                        // The report is handed to Report along with the selected definition, and
                        // the instance is not kept.
                        new Report(relatorio, true);

                        progressoStackPanel.Visibility = Visibility.Hidden;
                    }

                    // Se não achar ítenVendas nem dentro da forEach de ListaDeTipos.
                    else
                    {
                        // With no rows, only the loading image is hidden, and the progress panel
                        // stays visible behind the alert.
                        carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;

                        MensagemAlerta.Exibe("Sem Lançamentos para imprimir.");
                    }
                }

                #endregion

                #region Mostrando mensagens de erros, caso ocorra algum erro na geração do Relatório

                else
                {
                    // A string result is shown as an orange alert. Any other result is treated as
                    // an exception.
                    if (args.Result is string)
                        MensagemAlerta.Exibe(args.Result.ToString(), CorFundo.LARANJA);

                    else
                        ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o Relatório.", null, (Exception) args.Result,
                            false);
                }
                #endregion
                #endregion
            };

            RelatorioWorker.RunWorkerAsync();
        }

        private object CarregaDadosRelatorio()
        {
            try
            {
                DateTime inicioProcessamento = DateTime.Now; // Usado para calcular o tempo de processamento
                
                // The context is opened with the login connection string and disposed when the
                // using block ends, including when an exception leaves the block.
                using (SyvoVioEntidades idbEntidade = new SyvoVioEntidades(Login.ConexaoStringSyvoVio))
                {
                    List<syvovio_rota> listaRota;
                    // All routes are read into memory before the loop, untracked, so the count
                    // below is known for the percentage.
                    listaRota = idbEntidade.syvovio_rota.AsNoTracking().ToList();
                   
                    // Decimal counters keep the division from truncating, and valorAtual starts at
                    // 1 so the percentage counts the current row. With 4 routes the rows report
                    // 25, 50, 75 and 100.
                    decimal valorAtual = 1, registrosTotais = listaRota.Count;

                    foreach (var itemListaRota in listaRota)
                    {
                        // Cancellation is checked once per row, so a cancel request stops the loop
                        // before the next row is added.
                        if (RelatorioWorker != null && RelatorioWorker.CancellationPending)
                        {
                            GeracaoRptEmAndamento = false;
                            return ("Cancelado");
                        }

                        // Setting TarefaAtual fires a progress report at once, and this happens
                        // before PercentualProgresso is updated. The first report for each row
                        // therefore carries the previous percentage, and the assignment below
                        // sends the new one.
                        TarefaAtual = "Processando Relatório de Produção...  " + itemListaRota.codi_rota.ToString() + "|";
                        PercentualProgresso = (int)Math.Round((valorAtual/registrosTotais*100), 0);

                        string tempoCorridoTarefa = GerenciadorTempo.TempoDecorridoHhMmSs(inicioProcessamento, DateTime.Now);

                        TarefaAtual += tempoCorridoTarefa + "  Processando " + valorAtual.ToString() +
                                       " de " + registrosTotais.ToString() + " lançamentos";

                        valorAtual ++;
                        
                        ItemRotaDestino itemRotaDestino = new ItemRotaDestino()
                        {
                            codigoRotaDestino = itemListaRota.codi_rota,
                            nomeRotaDestino = itemListaRota.nome_rota,
                            nomeMunicipio = (itemListaRota.sistema_municipio == null) ? "" : itemListaRota.sistema_municipio.nome_municipio,
                            valorBandeira1 = itemListaRota.valo_bandeira_1,
                            valorBandeira2 = itemListaRota.valo_bandeira_2,
                            letraOrdenacao = itemListaRota.nome_rota.Substring(0,1),
                        };
                        ListaRotasItens.Add(itemRotaDestino);

                    } // Fim do foreach para carregar os dados da tabela.

                } // Fim do Using Guardião para DISPOSE da Conexão aberta.

            }

            #region Capturando os erros ocorridos e mostrando ao usuário.

            catch (Exception excecao)
            {
                // Storing the exception lets DoWork put it in args.Result, so the completion
                // handler shows the error.
                ErroOcorrido = excecao;
                GeracaoRptEmAndamento = false;
                return excecao;
            }

            #endregion

            GeracaoRptEmAndamento = false;
            // DoWork compares this exact string to decide that the load succeeded.
            return ("Sucesso");
        }

        #endregion

        #region Métodos de Saída da Janela

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            if (RelatorioWorker != null && RelatorioWorker.IsBusy)
                if (MensagemAlerta.Pergunta("Deseja Cancelar a geração do Relatório", CorFundo.VERMELHO) ==
                    BotaoSelecao.SIM)
                {
                    // CancelAsync only sets CancellationPending; the loading loop checks it and
                    // stops, and the completion handler then does nothing.
                    RelatorioWorker.CancelAsync();
                    ((Principal) Owner).StatusAtual = "";
                }
            // The window closes whether or not the user confirms the cancellation.
            Close();
        }

        #endregion
    }

    #region Classes Itens para alimentar o Relatório 
    /// <summary>
    /// Each row in the report's data source holds one route, with its municipality, its two fare
    /// values and the first letter of its name, which is used for sorting.
    /// </summary>
    public class ItemRotaDestino
    {
        public int codigoRotaDestino;
        public string nomeRotaDestino;
        public string nomeMunicipio;
        public decimal valorBandeira1;
        public decimal valorBandeira2;
        public string letraOrdenacao;
    }    
    #endregion
}
