/*
 * Builds a printed production report of taxi ride tickets (corridas) for a date range, optionally
 * filtered by one driver and one vehicle, and sends it to a ticket printer. The window checks the
 * inputs, then runs the database load on a BackgroundWorker, using a second, never-shown instance
 * of this window as the loader. That instance fills the static ListaTicketsItens and reports
 * progress through TarefaAtual and PercentualProgresso. When loading finishes, the completion
 * handler on the UI thread sorts the list according to the selected report. It then prints a
 * header block each time the driver/vehicle pair changes, one row per ticket and a grand total.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Impressoras = Titanium.Utilitarios.Impressoras;
using SyvoVio.Utilitarios;

namespace SyvoVio.Movimento.TicketsCorridas.Relatorios
{
    /// <summary>
    /// Lógica interna para RelatorioWindowAsync.xaml
    /// </summary>
    public partial class RelatorioWindowAsync
    {
        /// <summary>
        /// Set to the list box's selected item each time generation is requested.
        /// </summary>
        public static RelatorioBase relatorio;
        public static bool VerdadeiroFalso;
        public static decimal QuantidadeItenSemDevolucao;
        public static decimal ValorTotal;
        public decimal valorDevolucaoVenda;
        public decimal valorMedioVenda;
        /// <summary>
        /// Static so that the loader instance, which adds tickets, and this window, whose
        /// completion handler sorts and prints them, share the same list. It is replaced with a new
        /// empty list before each run.
        /// </summary>
        public static List<syvovio_ticket_corrida> ListaTicketsItens;

        public List<RelatorioBase> Relatorios { get; set; }
        public bool GeracaoRptEmAndamento;
        /// <summary>
        /// Created anew on each generation. Escape uses it to offer cancellation, and a second
        /// request is ignored while it is busy.
        /// </summary>
        public BackgroundWorker RelatorioWorker;
        /// <summary>
        /// Set by the loader when loading throws, so the DoWork handler can pass the exception on
        /// as the worker result.
        /// </summary>
        public Exception ErroOcorrido;

        /// <summary>
        /// Read by the progress subscription when TarefaAtual changes, so it must be set before the
        /// second TarefaAtual assignment of each step for the bar to match the text.
        /// </summary>
        public int PercentualProgresso;

        private string tarefaAtual;

        /// <summary>
        /// Status text in the form "status|elapsed". The part before '|' goes to statusAtualLabel
        /// and the part after it goes to tempoDecorridoLabel.
        /// </summary>
        public string TarefaAtual
        {
            get { return tarefaAtual; }
            set
            {
                tarefaAtual = value;
                // Raises the event on every set with no null check, so a handler must be attached
                // before any assignment. The generation handler attaches one before loading
                // starts.
                TarefaAtualModificada(null, null);
            }
        }

        public event EventHandler TarefaAtualModificada;

        public RelatorioWindowAsync()
        {
            InitializeComponent();

            progressoStackPanel.Visibility = Visibility.Hidden;
            Relatorios = new List<RelatorioBase>();
            Relatorios.Add(new RelatorioBase("Produção por Motorista & Carro", "Lista as corridas ordenadas por Motorista & Carro."));
            Relatorios.Add(new RelatorioBase("Produção por Carro & Motorista", "Lista as corridas ordenadas por Carro & Motorista."));

            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;

            dataInicialTextBox.Text = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToShortDateString();
            dataFinalTextBox.Text = DateTime.Today.ToShortDateString();

            var listaItens = new MotoristasTaxisItem().ListaItens;
            listaItens.Insert(0, new ItemCaixaCombinacao(null, 0, "TODOS"));
            motoristaComboBox.ItemsSource = listaItens;
            motoristaComboBox.SelectedIndex = 0;

            listaItens = new VeiculosTaxisItem().ListaItens;
            listaItens.Insert(0, new ItemCaixaCombinacao(null, 0, "TODOS"));
            veiculoComboBox.ItemsSource = listaItens;
            veiculoComboBox.SelectedIndex = 0;

            selecaoRelatorioListBox.Focus();
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The label is hidden whatever report is selected.
            naoFiltrosLabel.Visibility = Visibility.Collapsed;

            // seleção do relatório atual
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0:
                    break;

                case 4:
                    break;
            }
        }

        /// <summary>
        /// Escape behaves like the exit button and F9 like the generate button, so both work from
        /// any control in the window.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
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

        /// <summary>
        /// If a report is being generated, asks whether to cancel it. The window closes whatever
        /// the answer.
        /// </summary>
        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            if (RelatorioWorker != null)
            {
                // CancelAsync only sets a flag, and the DoWork handler checks it only after all
                // tickets have been loaded.
                if (RelatorioWorker.IsBusy)
                {
                    if (MensagemAlerta.Pergunta("Deseja Cancelar a geração do Relatório", CorFundo.ERRO, BotoesVisiveis.SIM_NAO) ==
                        BotaoSelecao.SIM)
                        RelatorioWorker.CancelAsync();
                }
            }
            Close();
        }

        /// <summary>
        /// Enter in the report list sends a simulated Tab key press so focus moves on to the next
        /// field instead of Enter being handled by the list.
        /// </summary>
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }

        /// <summary>
        /// Checks the period and filters, makes sure the ticket printer can be reached, then starts
        /// the background load. All printing happens later in the worker's completion handler.
        /// </summary>
        private void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            DateTime dataInicial;
            DateTime dataFinal;

            // Ignores a request while a previous run is still working.
            if (RelatorioWorker != null && RelatorioWorker.IsBusy) return;

            relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            if (!DateTime.TryParse(dataInicialTextBox.Text, out dataInicial) ||
                !DateTime.TryParse(dataFinalTextBox.Text, out dataFinal))
            {
                MensagemAlerta.Exibe("Período inválido", CorFundo.ERRO, 0);
                dataInicialTextBox.Focus();
                return;
            }

            // Equal dates are allowed and give a single-day report.
            if (dataInicial > dataFinal)
            {
                MensagemAlerta.Exibe("Data incial deve ser menor ou igual a data final", CorFundo.ERRO, 0);
                dataInicialTextBox.Focus();
                return;
            }

            short motoristaSelecionado = 0;
            if (!short.TryParse(motoristaComboBox.SelectedValue.ToString(), out motoristaSelecionado))
            {
                MensagemAlerta.Exibe("O Motorista não foi selecionado corretamente.", CorFundo.ERRO, 0);
                motoristaComboBox.Focus();
                return;
            }

            short veiculoSelecionado = 0;
            if (!short.TryParse(veiculoComboBox.SelectedValue.ToString(), out veiculoSelecionado))
            {
                MensagemAlerta.Exibe("O Veiculo não foi selecionado corretamente.", CorFundo.ERRO, 0);
                veiculoComboBox.Focus();
                return;
            }

            // Reloads the current access point record from the database when it is found, and
            // otherwise keeps the one already held by Login.
            var dbGestao = new TitaniumEntidades(Login.ConexaoStringTitanium);
            var pontoDeAcesso = dbGestao.sistema_ponto_de_acesso.FirstOrDefault(p => p.codi_ponto_de_acesso == Login.PontoDeAcesso.codi_ponto_de_acesso);
            if (pontoDeAcesso != null)
            {
                Login.PontoDeAcesso = pontoDeAcesso;
            }

            // Fixed model name, so every "BEMATECH" check below is true, and Login.Versao64Bits
            // alone picks MP2064 (64-bit) or MP2032 (32-bit).
            string modeloImpressora = "BEMATECH MP-4200";

            // An empty or null answer from the printer manager stops generation before the
            // progress panel is shown.
            if (String.IsNullOrEmpty(GerenciadorImpressoras.AcionaImpressora("TICKET")))
                return;

            progressoStackPanel.Visibility = Visibility.Visible;

            ListaTicketsItens = new List<syvovio_ticket_corrida>();

            // A separate instance does the loading so that its TarefaAtual and PercentualProgresso
            // can be read from the worker's progress callback. Its results reach this window only
            // through the static list.
            var geradorRelatorio = new RelatorioWindowAsync();

            RelatorioWorker = new BackgroundWorker();
            RelatorioWorker.WorkerReportsProgress = true;
            RelatorioWorker.WorkerSupportsCancellation = true;

            RelatorioWorker.DoWork += (o, args) =>
            {
                // Every TarefaAtual assignment in the loader becomes a ReportProgress call
                // carrying the current percentage and the status string.
                geradorRelatorio.TarefaAtualModificada += (by, q) => RelatorioWorker.ReportProgress(geradorRelatorio.PercentualProgresso, geradorRelatorio.TarefaAtual);

                var resultado = geradorRelatorio.CarregaDadosRelatorio(dataInicial, dataFinal, motoristaSelecionado,
                    veiculoSelecionado);

                // Cancellation is seen only here, after the whole load has run, and the completion
                // handler then just hides the progress panel.
                if (((BackgroundWorker)o).CancellationPending)
                {
                    args.Cancel = true;
                    return;
                }

                // The loader returns either the literal "Sucesso" or an exception. Success becomes
                // a bool result and anything else is passed on as an Exception or a string.
                if (resultado == "Sucesso")
                {
                    args.Result = true;
                }
                else
                {
                    args.Result = geradorRelatorio.ErroOcorrido != null ? geradorRelatorio.ErroOcorrido : resultado;
                    geradorRelatorio.GeracaoRptEmAndamento = false;
                }
            };

            // Runs on the UI thread. The status string is split on '|' into the task text and the
            // elapsed-time text, so it must always contain a '|'.
            RelatorioWorker.ProgressChanged += (o, args) =>
            {
                statusAtualLabel.Content = args.UserState.ToString().Split('|')[0];
                tempoDecorridoLabel.Content = args.UserState.ToString().Split('|')[1];
                progressoLabel.Content = args.ProgressPercentage + "%";
                progressoProgressBar.Value = args.ProgressPercentage;
            };

            // Runs on the UI thread and handles the result types set in DoWork: cancelled,
            // Exception, bool (print), string (message), and otherwise a cast to Exception.
            RelatorioWorker.RunWorkerCompleted += (o, args) =>
            {
                statusAtualLabel.Content = "";

                if (args.Cancelled)
                {
                    progressoStackPanel.Visibility = Visibility.Hidden;
                    return;
                }

                if (args.Result is Exception)
                {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o Relatório.", null, (Exception)args.Result);
                    return;
                }

                if (args.Result is bool)
                {
                    // An empty result shows a message and prints nothing.
                    if (!ListaTicketsItens.Any())
                    {
                        carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
                        MensagemAlerta.Exibe("Sem Lançamentos para imprimir.", CorFundo.ERRO, 0);                        
                    }
                    else
                    {
                        // Report 0 groups by driver then vehicle, and the other report by vehicle
                        // then driver. The ticket code is the last key, so rows inside a group are
                        // in ticket order.
                        if (selecaoRelatorioListBox.SelectedIndex == 0)
                        {
                            ListaTicketsItens = ListaTicketsItens.OrderBy(p => p.codi_motorista_taxi)
                            .ThenBy(q => q.codi_veiculo_taxi).ThenBy(r => r.codi_ticket_corrida).ToList();
                        }
                        else
                        {
                            ListaTicketsItens = ListaTicketsItens.OrderBy(p => p.codi_veiculo_taxi)
                            .ThenBy(q => q.codi_motorista_taxi).ThenBy(r => r.codi_ticket_corrida).ToList();
                        }

                        // Image file name taken from company parameters and printed as the logo
                        // above the header.
                        string logoTickets = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_NOME_ARQUIVO_IMAGEM_EXTRA);

                        using (var dbSyvoVio = new SyvoVioEntidades(Login.ConexaoStringSyvoVio))
                        {
                            if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
                            {
                                Impressoras.MP2064.ImprimeBmpEspecial(logoTickets, -1,
                                    100, 0);
                                GeradorTicket.ImprimeCabecalhoTicket(modeloImpressora);
                                Impressoras.MP2064.FormataTX("================================================================", 1, 0, 0,
                                    0, 0);
                            }
                            else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
                            {
                                Impressoras.MP2032.ImprimeBmpEspecial(logoTickets, -1,
                                    100, 0);
                                GeradorTicket.ImprimeCabecalhoTicket(modeloImpressora);
                                Impressoras.MP2032.FormataTX("================================================================", 1, 0, 0,
                                    0, 0);
                            }

                            // The running total and the last driver/vehicle codes seen. A new
                            // header block is printed whenever the current ticket's pair differs
                            // from the previous one, which only groups correctly because the list
                            // was sorted first.
                            decimal totalLocalizado = 0;
                            int codigoMotorista = 0;
                            int codigoVeiculo = 0;

                            foreach (var itemTicket in ListaTicketsItens)
                            {

                                if (itemTicket.codi_motorista_taxi == codigoMotorista &&
                                    itemTicket.codi_veiculo_taxi == codigoVeiculo)
                                {

                                }
                                else
                                {
                                    // Driver and vehicle names are looked up in the database once
                                    // per group. A missing record prints "NÃO CADASTRADO" with an
                                    // empty internal number.
                                    codigoMotorista = (int)itemTicket.codi_motorista_taxi;

                                    var motorista = dbSyvoVio.syvovio_motorista_taxi.FirstOrDefault(p => p.codi_motorista_taxi == codigoMotorista);

                                    var nomeMotorista = motorista == null ? "NÃO CADASTRADO" : motorista.nome_motorista_taxi;
                                    var codigoInternoMotorista = motorista == null ? "" : motorista.nume_motorista_taxi.ToString();

                                    codigoVeiculo = (int)itemTicket.codi_veiculo_taxi;
                                    var veiculo = dbSyvoVio.syvovio_veiculo_taxi.FirstOrDefault(p => p.codi_veiculo_taxi == codigoVeiculo);

                                    var nomeVeiculo = veiculo == null
                                        ? "NÃO CADASTRADO"
                                        : TrataString.FormataPlacaVeiculo(veiculo.plac_veiculo) + " " + veiculo.desc_veiculo_taxi;

                                    var codigoInternoVeiculo = veiculo == null ? "" : veiculo.nume_veiculo_taxi.ToString();

                                    // The group heading follows the chosen sort, with the driver
                                    // line first for report 0 and the vehicle line first for the
                                    // other.
                                    if (selecaoRelatorioListBox.SelectedIndex == 0)
                                    {
                                        if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
                                        {
                                            Impressoras.MP2064.FormataTX("\nMotorista : " + codigoInternoMotorista + "-" + nomeMotorista + "\n", 2, 0, 0, 0, 1);
                                            Impressoras.MP2064.FormataTX("Carro/Táxi: " + codigoInternoVeiculo + "-" + nomeVeiculo + "\n", 2, 0, 0, 0, 1);
                                        }
                                        else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
                                        {
                                            Impressoras.MP2032.FormataTX("\nMotorista : " + codigoInternoMotorista + "-" + nomeMotorista + "\n", 2, 0, 0, 0, 1);
                                            Impressoras.MP2032.FormataTX("Carro/Táxi: " + codigoInternoVeiculo + "-" + nomeVeiculo + "\n", 2, 0, 0, 0, 1);
                                        }
                                    }
                                    else
                                    {
                                        if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
                                        {
                                            Impressoras.MP2064.FormataTX("\nCarro/Táxi: " + codigoInternoVeiculo + "-" + nomeVeiculo + "\n", 2, 0, 0, 0, 1);
                                            Impressoras.MP2064.FormataTX("Motorista : " + codigoInternoMotorista + "-" + nomeMotorista + "\n", 2, 0, 0, 0, 1);
                                        }
                                        else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
                                        {
                                            Impressoras.MP2032.FormataTX("\nCarro/Táxi: " + codigoInternoVeiculo + "-" + nomeVeiculo + "\n", 2, 0, 0, 0, 1);
                                            Impressoras.MP2032.FormataTX("Motorista : " + codigoInternoMotorista + "-" + nomeMotorista + "\n", 2, 0, 0, 0, 1);
                                        }
                                    }

                                    if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
                                    {
                                        Impressoras.MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                                        Impressoras.MP2064.FormataTX("    Data     Hora   Rota/Destino              Operador  TOTAL R$\n", 1, 0, 0, 0, 0);
                                    }
                                    else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
                                    {
                                        Impressoras.MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                                        Impressoras.MP2032.FormataTX("    Data     Hora   Rota/Destino              Operador  TOTAL R$\n", 1, 0, 0, 0, 0);
                                    }
                                }
                                // A null route prints as "?". Short routes are padded to 25
                                // characters so the Substring(0, 25) below cannot throw, and
                                // longer ones are cut to 25.
                                var descricaoRota = itemTicket.desc_rota ?? "?";

                                if (descricaoRota.Length < 25)
                                {
                                    descricaoRota = descricaoRota.PadRight(25, ' ');
                                }

                                // The operator name gets the same treatment at 11 characters, with
                                // "?" when no user matches the ticket.
                                var usuario = dbSyvoVio.sistema_usuario.FirstOrDefault(p => p.codi_usuario == itemTicket.codi_usuario);
                                var nomeUsuario = usuario == null ? "?" : usuario.nome_usuario;

                                if (nomeUsuario.Length < 11)
                                {
                                    nomeUsuario = nomeUsuario.PadRight(11, ' ');
                                }

                                // Row layout: date, time, route (25), operator (11), then the net
                                // value formatted "n2" and left-padded to 7. For example, 12.5
                                // prints as "  12.50" (the separator follows the current culture),
                                // while values longer than 7 characters push past the column.
                                if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
                                {
                                    Impressoras.MP2064.FormataTX(itemTicket.data_ticket.Value.ToShortDateString() + " " +
                                                                 itemTicket.hora_ticket.Value.ToString() + " " +
                                                                 descricaoRota.Substring(0, 25) + " " + nomeUsuario.Substring(0, 11) +
                                                                 itemTicket.valo_liquido.ToString("n2").PadLeft(7, ' ') + "\n", 1, 0, 0, 0, 0);
                                }
                                else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
                                {
                                    Impressoras.MP2032.FormataTX(itemTicket.data_ticket.Value.ToShortDateString() + " " +
                                                                 itemTicket.hora_ticket.Value.ToString() + " " +
                                                                 descricaoRota.Substring(0, 25) + " " + nomeUsuario.Substring(0, 11) +
                                                                 itemTicket.valo_liquido.ToString("n2").PadLeft(7, ' ') + "\n", 1, 0, 0, 0, 0);
                                }

                                // The grand total adds every printed row's net value, across all
                                // groups.
                                totalLocalizado += itemTicket.valo_liquido;
                            }

                            if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
                            {
                                Impressoras.MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                                Impressoras.MP2064.FormataTX("                  Total " + totalLocalizado.ToString("n2").PadLeft(7, ' ') + "\n", 1, 0, 0, 0, 0);
                                Impressoras.MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                            }
                            else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
                            {
                                Impressoras.MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                                Impressoras.MP2032.FormataTX("                  Total " + totalLocalizado.ToString("n2").PadLeft(7, ' ') + "\n", 1, 0, 0, 0, 0);
                                Impressoras.MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                            }

                            // The footer is printed after the total, then the paper is cut and the
                            // printer port closed, in that order.
                            GerenciadorImpressoras.ImprimeRodapeValrazo(modeloImpressora);

                            if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
                            {
                                Impressoras.MP2064.AcionaGuilhotina(0);
                                Impressoras.MP2064.FechaPorta();
                            }
                            else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
                            {
                                Impressoras.MP2032.AcionaGuilhotina(0);
                                Impressoras.MP2032.FechaPorta();
                            }
                            // The progress panel is hidden only after printing has finished.
                            progressoStackPanel.Visibility = Visibility.Hidden;
                        }
                    }
                    return;
                }

                // Shown with the success colour as a plain message.
                if (args.Result is string)
                {
                    MensagemAlerta.Exibe(args.Result.ToString(), CorFundo.SUCESSO, 0);
                    return;
                }

                ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o Relatório.", null, (Exception)args.Result);
            };

            // Starts DoWork on a pool thread. The handlers above were attached first, so no event
            // is missed.
            RelatorioWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Dims the owner window while this one is active and puts focus on the start date.
        /// </summary>
        private void RelatorioWindow_Activated(object sender, EventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = .3;

            dataInicialTextBox.Focus();
        }

        /// <summary>
        /// Restores the owner's full opacity when focus leaves this window.
        /// </summary>
        private void RelatorioWindow_Deactivated(object sender, EventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
        }

        /// <summary>
        /// Queries the non-cancelled tickets in the period with the optional driver and vehicle
        /// filters, then copies them one by one into the static list while publishing progress.
        /// Returns "Sucesso" or the caught exception.
        /// </summary>
        private object CarregaDadosRelatorio(DateTime dataInicial, DateTime dataFinal,
            int motoristaSelecionado, int veiculoSelecionado)
        {
            try
            {
                var inicioOperacao = DateTime.Now;

                // Moves the end date to the next day so that the "< dataFinal" test includes all
                // of the last day. For example, 01/03 to 31/03 selects tickets before 01/04.
                dataFinal = dataFinal.AddDays(1);


                using (var dbSyvoVio = new SyvoVioEntidades(Login.ConexaoStringSyvoVio))
                {
                    // AsNoTracking loads the rows read-only. A filter value of 0 switches that
                    // filter off.
                    var dbLocalizado = dbSyvoVio.syvovio_ticket_corrida.AsNoTracking().Where(
                            p => p.data_ticket >= dataInicial
                                 && p.data_ticket < dataFinal && p.stat_cancelado != true &&
                                (motoristaSelecionado == 0 || p.codi_motorista_taxi == motoristaSelecionado)
                                 && (veiculoSelecionado == 0 || p.codi_veiculo_taxi == veiculoSelecionado)).ToList();

                    // The counter starts at 1, so the percentage is reported after each item. For
                    // 4 tickets that gives 25, 50, 75, 100. With no tickets the loop does not run,
                    // so there is no division by zero.
                    decimal qtdTrabalhada = 1;
                    decimal totalTrabalhar = dbLocalizado.Count;

                    foreach (var itemTicket in dbLocalizado)
                    {
                        // The first assignment ends with '|' so the progress handler's split
                        // always finds a second part. The second assignment adds the elapsed time
                        // and a "n de total" count after it. Each ticket therefore raises two
                        // progress reports.
                        TarefaAtual = "Processando Relatório de Produção...  " + itemTicket.codi_ticket_corrida + "|";

                        PercentualProgresso = (int)Math.Round((qtdTrabalhada / totalTrabalhar) * 100, 0);

                        var tempoDecorridoOperacao = GerenciadorTempo.TempoDecorridoHhMmSs(inicioOperacao, DateTime.Now);

                        TarefaAtual = TarefaAtual + tempoDecorridoOperacao + "  Processando " + qtdTrabalhada + " de " + totalTrabalhar + " lançamentos";

                        qtdTrabalhada++;

                        // Tickets are added in query order. Sorting for the chosen report happens
                        // later in the completion handler.
                        ListaTicketsItens.Add(itemTicket);
                    }
                }
            }
            catch (Exception e)
            {
                // The error is returned for the completion handler to show. Tickets added before
                // the error remain in the list.
                ErroOcorrido = e;
                GeracaoRptEmAndamento = false;
                return e;
            }

            // Reached only when the whole load completed without an exception.
            GeracaoRptEmAndamento = false;
            return "Sucesso";
        }
    }
}
