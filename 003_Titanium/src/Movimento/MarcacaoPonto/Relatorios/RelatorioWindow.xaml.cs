/*
 * Drives the report-selection window. The constructor lists the available reports, loads the
 * employee picker and defaults the period to the current month up to today. Generating a report
 * validates the selection and dates, and queries punch records through Entity Framework. It then
 * turns each record into a RelatorioMarcacaoPonto row with lateness text and passes the list, plus
 * a filter-description parameter, to the shared Report viewer. The loading image appears when
 * generation starts and is hidden on each validation failure and after the viewer opens. Escape
 * and the exit button hide the window, and F9 runs generation the same way the button does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;
using Titanium.Movimento.MarcacaoPonto.Relatorios;
using Titanium.Utilitarios;

namespace Titanium.Movimento.MarcacaoPonto.Relatorios
{
    /// <summary>
    /// Lógica interna para RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow
    {
        /// <summary>
        /// Lista de relatorios disponíveis para essa tela.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }


        public RelatorioWindow()
        {
            InitializeComponent();

            // Only one report is registered, so position 0, selected below, is the time-card
            // report. The click handler acts only when the selected report is a FichaPonto.
            Relatorios = new List<RelatorioBase>();

            Relatorios.Add(new RelatorioBase("Ficha de Ponto", "Lista as marcações de ponto para o funcionário e período selecionado.", new FichaPonto(), false));

            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;

            funcionarioComboBox.ItemsSource = (new FuncionariosItem(p => p.codi_funcionario > 0, "TODOS", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S")).ListaItens;
            funcionarioComboBox.SelectedIndex = 0;

            // Default period runs from the first day of the current month to today. Both dates are
            // written in the current culture's short date format, which DateTime.TryParse reads
            // back in the click handler.
            dataInicialTextBox.Text = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToShortDateString();
            dataFinalTextBox.Text = DateTime.Today.ToShortDateString();
            // Simulates a Tab key press to move keyboard focus forward. The Loaded handler does
            // the same.
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        public void gerarRelatorioButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            carregandoOperacaoParalelaImage.Visibility = System.Windows.Visibility.Visible;

            // With nothing selected, operacao is null and the null-conditional keeps relatorio
            // null, so the check below catches it.
            var operacao = (selecaoRelatorioListBox.SelectedItem as RelatorioBase);
            var relatorio = operacao?.ClasseRelatorio;

            if (relatorio == null)
            {
                carregandoOperacaoParalelaImage.Visibility = System.Windows.Visibility.Hidden;
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.CINZA);
                return;
            }

            // SelectedValue is parsed as an employee code. The query below treats 0 as all
            // employees.
            int funcionarioSelecionado = int.Parse(funcionarioComboBox.SelectedValue.ToString());
            DateTime dataInicial, dataFinal;

            // Both texts must parse. Because of short-circuiting, the end date is parsed only when
            // the start date succeeds, and one message covers either failure.
            if (!DateTime.TryParse(dataInicialTextBox.Text, out dataInicial) || !DateTime.TryParse(dataFinalTextBox.Text, out dataFinal))
            {
                carregandoOperacaoParalelaImage.Visibility = System.Windows.Visibility.Hidden;
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Período inválido", CorFundo.CINZA);
                dataInicialTextBox.Focus();
                return;
            }

            // Equal dates pass this check and give a single-day report.
            if (dataInicial > dataFinal)
            {
                carregandoOperacaoParalelaImage.Visibility = System.Windows.Visibility.Hidden;
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data inicial deve ser menor ou igual a data final", CorFundo.CINZA);
                dataInicialTextBox.Focus();
                return;
            }

            TitaniumEntidades te = new TitaniumEntidades(Login.ConexaoStringTitanium);
            // Both date bounds are inclusive, and a code of 0 drops the employee filter. ToList
            // runs the query once, so the loop works on loaded entities.
            List<geral_marcacao_ponto> listaMarcacaoPonto = te.geral_marcacao_ponto.Where(p => (funcionarioSelecionado == 0 || p.codi_funcionario == funcionarioSelecionado) && p.data_ponto >= dataInicial && p.data_ponto <= dataFinal).ToList();


            if (relatorio is FichaPonto)
            {
                List<RelatorioMarcacaoPonto> listaMarcacao = new List<RelatorioMarcacaoPonto>();
                // Each lateness value is written into the newly added row right after it is
                // computed, so reusing these counters across iterations does not carry values
                // between rows.
                int totalMinutos = 0;
                int TotalMinutoImpar = 0;
                foreach (geral_marcacao_ponto marcacao in listaMarcacaoPonto)
                {
                    // Missing punch times become 00:00 in the row, while the lateness checks below
                    // still test the original nullable values.
                    listaMarcacao.Add(new RelatorioMarcacaoPonto()
                    {
                        codigoMarcacaoPonto = marcacao.codi_marcacao_ponto,
                        codigoFuncionario = marcacao.codi_funcionario.Value,
                        nomeFuncionario = marcacao.geral_funcionario.nome_funcionario,
                        dataMarcacaoPonto = marcacao.data_ponto.Value.ToShortDateString(),
                        horaEntrada = marcacao.hora_entrada ?? new TimeSpan(0, 0, 0),
                        horaSaidaAlmoco = marcacao.hora_saida_almoco ?? new TimeSpan(0, 0, 0),
                        horaRetornoAlmoco = marcacao.hora_retorno_almoco ?? new TimeSpan(0, 0, 0),
                        horaFinalExpediente = marcacao.hora_saida ?? new TimeSpan(0, 0, 0),
                        observacaoMarcacaoPonto = marcacao.obse_marcacao,
                    });

                    // A null time compares as false, so a missing clock-in adds no note. Only the
                    // minutes past 08:00 are recorded: 08:17 gives "17    Minutos".
                    if (marcacao.hora_entrada > new TimeSpan(8, 0, 0))
                    {
                        totalMinutos = (int)(marcacao.hora_entrada.Value - new TimeSpan(8, 0, 0)).TotalMinutes;
                        listaMarcacao.Last().totalMinutosEntradaAtrasado = totalMinutos + "    Minutos";
                    }
                    // Lunch return counts as late after 13:00; a return at 13:10 stores "10
                    // Minutos" on the row just added.
                    if (marcacao.hora_retorno_almoco > new TimeSpan(13, 0, 0))
                    {
                        totalMinutos = (int)(marcacao.hora_retorno_almoco.Value - new TimeSpan(13, 0, 0)).TotalMinutes;
                        listaMarcacao.Last().totalMinutoEntradaAlmocoAtrasado = totalMinutos + "    Minutos";
                    }

                    // Lunch departure counts from 11:25, so the minutes past 11:25 are
                    // recorded: 11:40 gives "15    Minutos".
                    if (marcacao.hora_saida_almoco > new TimeSpan(11, 25, 0))
                    {
                        TotalMinutoImpar = (int)(marcacao.hora_saida_almoco.Value - new TimeSpan(11, 25, 0)).TotalMinutes;
                        listaMarcacao.Last().TotalSaidaAlmoco = TotalMinutoImpar + "    Minutos";
                    }

                }

                // An empty result stops here with a red alert, before the data source or any
                // parameter is touched.
                if (listaMarcacao.Any() == false)
                {
                    carregandoOperacaoParalelaImage.Visibility = System.Windows.Visibility.Hidden;
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", sem Lançamentos para gerar o Relatório.", CorFundo.VERMELHO);
                    return;
                }
                // The list is bound directly as the data source, so the layout's fields bind to
                // RelatorioMarcacaoPonto property names.
                relatorio.SetDataSource(listaMarcacao);

                // The same RelatorioBase object is reused on every generation, so clearing first
                // leaves only this run's filter text among its parameters.
                operacao.Parametros.Clear();

                // When both dates are equal, only one date is printed. When an employee is chosen,
                // the combo box text is appended, e.g. "Periodo: <start> a <end>
                // Funcionario:<name>".
                var texto = "Periodo: " + dataInicial.ToShortDateString();
                texto += (dataInicial == dataFinal ? "" : " a " + dataFinal.ToShortDateString());
                texto += (funcionarioSelecionado == 0 ? "" : "  Funcionario:" + funcionarioComboBox.Text);
                operacao.DefineParametro("filtroRelatorio", texto);

                operacao.FonteDeDadosLocal = true;

                new Report(operacao, true, false);
                carregandoOperacaoParalelaImage.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // pressionou a tecla ESC ?
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                // Hide, not Close, keeps this window instance so it can be shown again with its
                // current selections.
                Hide();
                e.Handled = true;
            }

            // pressionou a tecla F9 ?
            if (e.Key == System.Windows.Input.Key.F9)
            {
                // Passes a null sender and null event args; the click handler reads neither.
                gerarRelatorioButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Hide();
        }

        private void RelatorioWindow_OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                e.Handled = true;
                // Enter in the report list is swallowed and replaced by a Tab, so focus moves to
                // the next field.
                MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }
}
