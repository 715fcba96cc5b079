/*
 * Dialog that lets the user pick one of two relationship reports (a name, birthday and phone list,
 * or a full registration listing), narrow it by party, cost centre and an optional birthday
 * period, and open it. The static ListaRelacionamentos.FiltroRelacionamentoTipo ('C', 'F' or
 * another value) is read by the constructor, the selection handler and the print handler alike, so
 * it must be set before the window is built and stay unchanged while it is open. On print, rows
 * from geral_relacionamento are loaded through TitaniumEntidades, filtered in memory, copied into
 * relatorioRelacionamento rows, and handed with a title and parameters to the selected
 * RelatorioBase, which is then passed to Report. Escape hides the window and F9 runs the same path
 * as the print button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Relacionamentos.Relatorios
{
    /// <summary>
    ///     Interaction logic for RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow : Window
    {
        /// <summary>
        /// Built once in the constructor and reused on every print, which is why the print handler
        /// clears each entry's parameters before setting them again.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }

        /// <summary>
        /// Labels the reports and fills only the party combo box that matches the current filter,
        /// so the other two party combos are left without items.
        /// </summary>
        public RelatorioWindow()
        {
            InitializeComponent();
            Relatorios = new List<RelatorioBase>();
            // Any filter value other than 'F' or 'C' yields the generic "Relacionamentos" label.
            var nomeList = ListaRelacionamentos.FiltroRelacionamentoTipo == 'F'
                ? "Fornecedores"
                : (ListaRelacionamentos.FiltroRelacionamentoTipo == 'C' ? "Clientes" : "Relacionamentos");
            // Index 0 is the summary report (RelatorioSintetico) and index 1 the detailed one
            // (RelatorioAnalitico); the selection handler and the print handler both depend on
            // this order.
            Relatorios.Add(new RelatorioBase(nomeList + " - Lista Nome,Aniversário e Telefones",
                "Lista os nomes e telefones dos " + nomeList + ", por ordem alfabética.", new RelatorioSintetico(),
                false));
            Relatorios.Add(new RelatorioBase(nomeList + " - Dados Cadastrais",
                "Lista o nome e detalhes dos " + nomeList + ", por ordem alfabética.", new RelatorioAnalitico(), false));

            selecaoRelatorioListBox.ItemsSource = Relatorios;
            // Starts on the summary report, the only one whose period panel is shown.
            selecaoRelatorioListBox.SelectedIndex = 0;

            // Only customers and suppliers are limited to active records here; the generic list
            // takes every row with a positive code.
            if (ListaRelacionamentos.FiltroRelacionamentoTipo == 'C')
            {
                clienteComboBox.ItemsSource = new RelacionamentosItem(p =>
                    p.tipo_relacionamento.Contains("C") && p.stat_ativo, "TODOS").ListaItens;
            }
            else if (ListaRelacionamentos.FiltroRelacionamentoTipo == 'F')
            {
                fornecedorComboBox.ItemsSource = new RelacionamentosItem(p =>
                    p.tipo_relacionamento.Contains("F") && p.stat_ativo, "TODOS").ListaItens;
            }
            else
            {
                relacionamentoComboBox.ItemsSource = new RelacionamentosItem(p => p.codi_relacionamento > 0, "TODOS").ListaItens;
            }

            centroDeCustosComboBox.ItemsSource = new CentroDeCustosItem(p => p.codi_centro_custo > 0, "TODOS").ListaItens;
        }

        #region Eventos

        /// <summary>
        /// The period panel is collapsed first and shown again only for the summary report, so the
        /// birthday period applies to that report alone.
        /// </summary>
        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            periodoStackPanel.Visibility = Visibility.Collapsed;
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0:
                    periodoStackPanel.Visibility = Visibility.Visible;
                    break;

                case 2:
                    clienteStackPanel.Visibility = fornecedorStackPanel.Visibility = relacionamentoStackPanel.Visibility = Visibility.Collapsed;
                    break;

                // Shows just the party panel matching the filter; a filter other than 'F', 'C' or
                // 'T' leaves all three hidden.
                case 1:
                    fornecedorStackPanel.Visibility = ListaRelacionamentos.FiltroRelacionamentoTipo == 'F' ? Visibility.Visible : Visibility.Collapsed;
                    clienteStackPanel.Visibility = ListaRelacionamentos.FiltroRelacionamentoTipo == 'C' ? Visibility.Visible : Visibility.Collapsed;
                    relacionamentoStackPanel.Visibility = ListaRelacionamentos.FiltroRelacionamentoTipo == 'T' ? Visibility.Visible : Visibility.Collapsed;
                    // Moves every party combo back to its first item so a choice made earlier does
                    // not carry over.
                    clienteComboBox.SelectedIndex = fornecedorComboBox.SelectedIndex = relacionamentoComboBox.SelectedIndex = 0;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Public and parameter-free in use, so the F9 shortcut can call it with nulls.
        /// </summary>
        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Left at DateTime.MinValue when no period is used; later checks read MinValue as "no
            // date".
            var dataInicial = new DateTime();
            var dataFinal = new DateTime();

            if (periodoStackPanel.Visibility == Visibility.Visible)
            {
                // Both boxes must pass TrataString.EhDataValida with the flags shown; a failure
                // alerts the user and returns before any query runs.
                if (!TrataString.EhDataValida(dataInicialTextBox.Text, true, true) || 
                    !TrataString.EhDataValida(dataFinalTextBox.Text, true, true))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", informe um período válido");
                    dataInicialTextBox.Focus();
                    return;
                }

                // The return values are ignored: an unparsable text leaves the date at
                // DateTime.MinValue, which the next two checks treat as empty.
                DateTime.TryParse(dataInicialTextBox.Text, out dataInicial);
                DateTime.TryParse(dataFinalTextBox.Text, out dataFinal);

                // A one-sided period becomes a single day; for example start 10/05 with a blank
                // end makes the end 10/05 too.
                if (!dataInicial.EstaNullOuMinValue() && dataFinal.EstaNullOuMinValue())
                {
                    dataFinal = dataInicial;
                }

                if (dataInicial.EstaNullOuMinValue() && !dataFinal.EstaNullOuMinValue())
                {
                    dataInicial = dataFinal;
                }

                if (dataInicial > dataFinal)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data inicial deve ser menor ou igual a data final");
                    dataInicialTextBox.Focus();
                    return;
                }
            }

            // The selected item is null when nothing is selected, and the null-conditional turns
            // that into a null report class.
            var relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            var rep = relatorio?.ClasseRelatorio;

            if (rep == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.");
                return;
            }

            // Stays 0 unless the filter is 'C', and 0 disables the party condition in the query
            // below.
            var clienteSelecionado = 0;

            if (ListaRelacionamentos.FiltroRelacionamentoTipo == 'C')
            {
                if (!(rep is RelatorioSintetico))
                {
                    clienteSelecionado = clienteComboBox.SelectedIndex < 0 ? 0 : int.Parse(clienteComboBox.SelectedValue.ToString());
                }
                else
                {
                    clienteSelecionado = fornecedorComboBox.SelectedIndex < 0 ? 0 : int.Parse(fornecedorComboBox.SelectedValue.ToString());
                }
            }
            // A cost centre of 0 means "all" in the query below.
            var centroDeCustosSelecionado = centroDeCustosComboBox.SelectedIndex < 0 ? (short)0 : short.Parse(centroDeCustosComboBox.SelectedValue.ToString());

            // Upper-case title prefix; any filter other than 'T' or 'C' reads as suppliers.
            var nomeList = ListaRelacionamentos.FiltroRelacionamentoTipo == 'T'
                ? "CLIENTES e FORNECEDORES"
                : (ListaRelacionamentos.FiltroRelacionamentoTipo == 'C' ? "CLIENTES" : "FORNECEDORES");

            var relacionamentos = new List<relatorioRelacionamento>();

            using (var dc = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Each zero selection acts as a wildcard; rows are sorted by name in the database
                // and loaded without change tracking, since they are only read.
                var dados = dc.geral_relacionamento.Where(p => (clienteSelecionado == 0 || p.codi_relacionamento == clienteSelecionado) && (centroDeCustosSelecionado == 0 || p.codi_centro_custo == centroDeCustosSelecionado)).OrderBy(q => q.nome_razao_social).AsNoTracking().ToList();

                relatorioRelacionamento relacionamento;

                if (rep is RelatorioSintetico)
                {
                    foreach (var r in dados)
                    {
                        // Only the summary report drops rows whose nume_codigo_reduzido is below
                        // 11 and inactive rows.
                        if (r.nume_codigo_reduzido < 11 || r.stat_ativo == false)
                        {
                            continue;
                        }
                        // tipo_relacionamento is matched by containing the filter character, so
                        // one row can count as both customer and supplier; 'T' keeps every type.
                        if (ListaRelacionamentos.FiltroRelacionamentoTipo != 'T' && !r.tipo_relacionamento.Contains(ListaRelacionamentos.FiltroRelacionamentoTipo))
                            continue;

                        // The birthday filter runs only when a start date exists; after it, legal
                        // persons ("J") and rows without a birth date are dropped.
                        if (!dataInicial.EstaNullOuMinValue())
                        {
                            if (r.data_nascimento.EstaNullOuMinValue() || r.tipo_fisica_juridica == "J")
                                continue;

                            var d = r.data_nascimento.Value;
                            // Month and day are packed into a number MMDD, for example 5 March
                            // gives "0305" and so 305, which lets birthdays be compared regardless
                            // of year.
                            var dm = short.Parse(d.Month.ToString().PadLeft(2, '0') + d.Day.ToString().PadLeft(2, '0'));

                            var dataInicialCompara = short.Parse(dataInicial.Month.ToString().PadLeft(2, '0') +
                                                                 dataInicial.Day.ToString().PadLeft(2, '0'));
                            var dataFinalCompara = short.Parse(dataFinal.Month.ToString().PadLeft(2, '0') +
                                                               dataFinal.Day.ToString().PadLeft(2, '0'));

                            // When start is not after end the range is plain, e.g. 0301 to 0331
                            // keeps 301 through 331; otherwise it wraps the year end, e.g. 1220 to
                            // 0110 keeps values from 1220 up or up to 110, so 3 January (103)
                            // stays and 5 March (305) is dropped.
                            if (dataInicialCompara <= dataFinalCompara
                                ? (dm < dataInicialCompara || dm > dataFinalCompara)
                                : (dm < dataInicialCompara && dm > dataFinalCompara))
                                continue;
                        }

                        relacionamento = new relatorioRelacionamento();
                        relacionamento.codigoRelacionamento = r.codi_relacionamento;
                        relacionamento.nomeRazaoSocial = r.nome_razao_social;
                        relacionamento.nomeFantasia = r.nome_fantasia;
                        relacionamento.numeroTelefone = TrataString.FormataTelefone(r.fone_primario);
                        relacionamento.numeroCelular = TrataString.FormataTelefone(r.fone_celular);
                        // MinValue can only reach here when no period was chosen, because dated
                        // runs skipped rows without a birth date.
                        relacionamento.dataNascimento = r.data_nascimento.HasValue ? r.data_nascimento.Value : DateTime.MinValue;
                        // Contract codes other than F, L, R and A leave tipoContrato null.
                        if (r.tipo_contrato == "F")
                        {
                            relacionamento.tipoContrato = "Full";
                        }
                        else if (r.tipo_contrato == "L")
                        {
                            relacionamento.tipoContrato = "Local";
                        }
                        else if (r.tipo_contrato == "R")
                        {
                            relacionamento.tipoContrato = "Remoto";
                        }
                        else if (r.tipo_contrato == "A")
                        {
                            relacionamento.tipoContrato = "Avulso";
                        }
                        relacionamentos.Add(relacionamento);
                    }
                }

                // Appended for both reports; the detailed report later adds " - Dados Cadastrais"
                // after it.
                nomeList += " - Lista de Nomes e Telefones";

                if (!dataInicial.EstaNullOuMinValue())
                {
                    nomeList = nomeList + "\nAniversariantes de " + dataInicial.Day.ToString().PadLeft(2, '0') + "/" + dataInicial.Month.ToString().PadLeft(2, '0');
                }

                // Without a period both dates are MinValue and equal, so no range is added; a
                // single-day period also shows only its start. The end day is written unpadded,
                // e.g. "05/03 a 7/04".
                if (dataInicial != dataFinal)
                {
                    nomeList = nomeList + " a " + dataFinal.Day + "/" + dataFinal.Month.ToString().PadLeft(2, '0');
                }

                if (rep is RelatorioAnalitico)
                {
                    foreach (var r in dados)
                    {
                        // Unlike the summary report, this loop keeps inactive rows and does not
                        // check nume_codigo_reduzido.
                        if (ListaRelacionamentos.FiltroRelacionamentoTipo != 'T' && !r.tipo_relacionamento.Contains(ListaRelacionamentos.FiltroRelacionamentoTipo))
                            continue;

                        relacionamento = new relatorioRelacionamento();

                        relacionamento.codigoRelacionamento = r.codi_relacionamento;
                        relacionamento.nomeRazaoSocial = r.nome_razao_social;
                        relacionamento.nomeFantasia = r.nome_fantasia;
                        // The label comes from the window's filter, not from the row's own
                        // tipo_relacionamento, so with 'T' every row reads "Cliente/Fornecedor "
                        // including the trailing space.
                        if (ListaRelacionamentos.FiltroRelacionamentoTipo == 'C')
                        {
                            relacionamento.tipoRelacionamento = "Cliente";
                        }
                        else if (ListaRelacionamentos.FiltroRelacionamentoTipo == 'F')
                        {
                            relacionamento.tipoRelacionamento = "Fornecedor";
                        }
                        else
                        {
                            relacionamento.tipoRelacionamento = "Cliente/Fornecedor ";
                        }
                        
                        // Any value other than "F" counts as a legal person, and then CNPJ and IE
                        // are taken instead of CPF and RG.
                        relacionamento.tipoPessoa = r.tipo_fisica_juridica == "F" ? "FÍSICA" : "JURÍDICA";

                        if (r.tipo_fisica_juridica == "F")
                        {
                            relacionamento.numeroCpfCnpj = r.nume_cpf;
                        }
                        else
                        {
                            relacionamento.numeroCpfCnpj = r.nume_cnpj;
                        }

                        if (r.tipo_fisica_juridica == "F")
                        {
                            relacionamento.numeroRgIe = r.nume_rg;
                        }
                        else
                        {
                            relacionamento.numeroRgIe = r.nume_ie;
                        }
                        // data_cadastro is turned into text and parsed back; if parsing fails,
                        // TryParse leaves MinValue.
                        var dataCadastro = new DateTime();
                        DateTime.TryParse(r.data_cadastro.ToString(), out dataCadastro);
                        // Missing credit limits become 0.
                        relacionamento.limiteTotal = r.limi_total_cliente.GetValueOrDefault();
                        relacionamento.limiteUsado = r.limi_usado.GetValueOrDefault();
                        relacionamento.dataCadastro = dataCadastro;
                        relacionamento.nomeContato = r.nome_contato;
                        relacionamento.emailContato = r.mail_relacionamento;

                        relacionamento.numeroTelefone = TrataString.FormataTelefone(r.fone_primario);
                        relacionamento.numeroTelefone2 = TrataString.FormataTelefone(r.fone_secundario);
                        relacionamento.numeroCelular = TrataString.FormataTelefone(r.fone_celular);
                        relacionamento.endeLogradouro = r.ende_logradouro;
                        relacionamento.endeNumero = r.ende_nume;
                        relacionamento.endeBairro = r.ende_bairro;
                         

                        // The converter is called outside of any binding, with null for its other
                        // three arguments, and its result is turned into text.
                        relacionamento.nomeMunicipio = new ConversorMunicipioCodigoNome().Convert(r.codi_municipio, null,
                            null, null).ToString();
                        relacionamento.endeCep = r.ende_cep;
                        // Null agency and account numbers get a placeholder; both operation fields
                        // always get it.
                        relacionamento.numeAgencia1 = r.nume_agencia1 ?? "NÃO INFORMADO";
                        relacionamento.numeConta1 = r.nume_conta1 ?? "NÃO INFORMADO";
                        relacionamento.numeOperacao1 = "NÃO INFORMADO";
                        relacionamento.numeAgencia2 = r.nume_agencia2 ?? "NÃO INFORMADO";
                        relacionamento.numeConta2 = r.nume_conta2 ?? "NÃO INFORMADO";
                        relacionamento.numeOperacao2 = "NÃO INFORMADO";
                        relacionamento.statAtivo = r.stat_ativo ? "SIM" : "NÃO";
                        relacionamento.observacao = r.obse_relacionamento;

                        relacionamentos.Add(relacionamento);
                    }

                    nomeList += " - Dados Cadastrais";
                }
            }

            // Uses the combo's displayed text, so the title names the chosen cost centre rather
            // than its code.
            nomeList = nomeList + " - Centro de Custos: " + centroDeCustosComboBox.Text;
                
            // Reached both when the query matched nothing and when every row was skipped by the
            // loops, before any report state is changed.
            if (relacionamentos.Any() == false)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", sem Lançamentos para imprimir.");
                return;
            }

            // No period means alphabetical order; the database order is not relied on here.
            if (dataInicial.EstaNullOuMinValue())
            {
                rep.SetDataSource(relacionamentos.OrderBy(p => p.nomeRazaoSocial));
            }
            else
            {
                // Sorting by month, then day, ignores the year; in a wrapped period such as 20/12
                // to 10/01, January birthdays come before December ones.
                rep.SetDataSource(relacionamentos.OrderBy(p => p.dataNascimento.Month).ThenBy(q => q.dataNascimento.Day));
            }

            // Clearing is needed because the same RelatorioBase instance is reused across prints
            // and would otherwise keep earlier parameters.
            relatorio.Parametros.Clear();
            relatorio.DefineParametro("tipoRelacionamento", ListaRelacionamentos.FiltroRelacionamentoTipo.ToString());

            // Only the detailed report gets codiRelacionamento, taken from the combo for the
            // current filter, or 0 when that combo has no selection.
            if (relatorio.ClasseRelatorio is RelatorioAnalitico && ListaRelacionamentos.FiltroRelacionamentoTipo == 'F')
            {
                relatorio.DefineParametro("codiRelacionamento",
                    fornecedorComboBox.SelectedIndex != -1 ? fornecedorComboBox.SelectedValue : 0);
            }
            if (relatorio.ClasseRelatorio is RelatorioAnalitico && ListaRelacionamentos.FiltroRelacionamentoTipo == 'C')
            {
                relatorio.DefineParametro("codiRelacionamento",
                    clienteComboBox.SelectedIndex != -1 ? clienteComboBox.SelectedValue : 0);
            }
            if (relatorio.ClasseRelatorio is RelatorioAnalitico && ListaRelacionamentos.FiltroRelacionamentoTipo == 'T')
            {
                relatorio.DefineParametro("codiRelacionamento",
                    relacionamentoComboBox.SelectedIndex != -1 ? relacionamentoComboBox.SelectedValue : 0);
            }

            // Carries the full title built above: report kind, optional birthday period and cost
            // centre.
            relatorio.DefineParametro("FiltroRelatorio", nomeList);
            relatorio.FonteDeDadosLocal = true;
            // The configured RelatorioBase is handed to a new Report; the instance itself is not
            // kept.
            new Report(relatorio, true);
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Hide rather than Close keeps this instance and its selections for reuse.
                Hide();
                e.Handled = true;
            }

            if (e.Key == Key.F9)
            {
                // Passing nulls works because the print handler never reads its sender or
                // arguments.
                relatorioButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Enter in the report list is swallowed and turned into a simulated Tab key press through
        /// MouseKeyboardLibrary, so focus moves on to the next control.
        /// </summary>
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }

        /// <summary>
        /// The three search handlers differ only in the type character passed to
        /// ListaRelacionamentos and the combo box named as the return target.
        /// </summary>
        private void FornecedorPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var tela = new ListaRelacionamentos('F');
            tela.ListaBaseTela.AbertaComoPopup = true;
            tela.ListaBaseTela.ComboBoxRetornoPesquisa = fornecedorComboBox;
            tela.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);
            // Opened modally with this window as owner, so the user must close the search before
            // returning here.
            new Popup(tela, GetWindow(this)).ShowDialog();
        }

        private void ClientePesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var tela = new ListaRelacionamentos('C');
            tela.ListaBaseTela.AbertaComoPopup = true;
            tela.ListaBaseTela.ComboBoxRetornoPesquisa = clienteComboBox;
            tela.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);
            new Popup(tela, GetWindow(this)).ShowDialog();
        }

        private void RelacionamentoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var tela = new ListaRelacionamentos('T');
            tela.ListaBaseTela.AbertaComoPopup = true;
            tela.ListaBaseTela.ComboBoxRetornoPesquisa = relacionamentoComboBox;
            tela.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);
            new Popup(tela, GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Each time the window is activated, focus goes back to the start date box.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            dataInicialTextBox.Focus();
        }

        #endregion
    }

    /// <summary>
    /// Flat row handed to the report through SetDataSource; the summary loop fills only code,
    /// names, phones, birth date and contract type, the detailed loop fills the rest, and the bank
    /// code, bank name and restriction properties are never set in this file.
    /// </summary>
    public class relatorioRelacionamento
    {
        public int codigoRelacionamento { get; set; }
        public string nomeRazaoSocial { get; set; }
        public string nomeFantasia { get; set; }
        public string numeroCpfCnpj { get; set; }
        public string numeroRgIe { get; set; }
        public decimal limiteTotal { get; set; }
        public decimal limiteUsado { get; set; }
        public DateTime dataCadastro { get; set; }
        public DateTime dataNascimento { get; set; }
        public string nomeContato { get; set; }
        public string emailContato { get; set; }
        public string numeroTelefone { get; set; }
        public string numeroTelefone2 { get; set; }
        public string numeroCelular { get; set; }
        public string endeLogradouro { get; set; }
        public string endeNumero { get; set; }
        public string endeBairro { get; set; }
        public string nomeMunicipio { get; set; }
        public string endeCep { get; set; }
        public string codiBanco1 { get; set; }
        public string nomeBanco1 { get; set; }
        public string numeAgencia1 { get; set; }
        public string numeConta1 { get; set; }
        public string numeOperacao1 { get; set; }
        public string codiBanco2 { get; set; }
        public string nomeBanco2 { get; set; }
        public string numeAgencia2 { get; set; }
        public string numeConta2 { get; set; }
        public string numeOperacao2 { get; set; }
        public string statAtivo { get; set; }
        public string possuiRestricao { get; set; }
        public string observacao { get; set; }
        public string tipoRelacionamento { get; set; }
        public string tipoPessoa { get; set; }
        public string tipoContrato { get; set; }
    }
}
