/*
 * Runs a report window for vehicles, machines and fixed assets. The constructor registers a single
 * report and fills the category combo box from categories that records actually use. Generating
 * the report, by button or F9, validates the selection and loads every geral_veiculo_maquina row
 * for the chosen category. It filters those rows in memory by the status and harvester check boxes
 * and maps the survivors to VeiculoMaquinaImobilizadoItem rows. It then gives them to the report
 * as its data source, rebuilds the report parameters and opens Controles.Report. ESC and Sair only
 * hide the window, so the same instance and its RelatorioBase entries can be shown again.
 */
namespace Titanium.Cadastro.VeiculosMaquinasImobilizado.Relatorios
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Controles;
    using Utilitarios;

    /// <summary>
    ///     Tela de Configuração dos Relatórios
    /// </summary>
    public partial class RelatorioWindow
    {
        /// <summary>
        ///     Lista com os relatórios que podem ser selecionados
        /// </summary>
        public List<RelatorioBase> Relatorios
        {
            // Filled once in the constructor and bound as the list box items, so the selected list
            // box item is one of these entries.
            get;
            set;
        }

        /// <summary>
        ///     Inicializa a classe RelatorioWindow
        /// </summary>
        public RelatorioWindow()
        {
            this.InitializeComponent();

            // ---------------------------

            this.Relatorios = new List<RelatorioBase>();

            // Built with fonteDeDadosLocal false; relatorioButton_OnClick switches it to true once
            // it has set a data source.
            this.Relatorios.Add
            (
                item: new RelatorioBase
                (
                    titulo: "Lista de Veículos, Máquinas e Imobilizado",
                    descricao: "Lista os veículos, máquinas e imobilizado, por ordem alfabética.",
                    classeRelatorio: new VeiculosMaquinasImoveisSintetico(),
                    fonteDeDadosLocal: false
                )
            );

            this.selecaoRelatorioListBox.ItemsSource = this.Relatorios;
            // Preselects the first and only report, so generating works without the user picking
            // one.
            this.selecaoRelatorioListBox.SelectedIndex = 0;

            // ---------------------------

            List<ItemCaixaCombinacao> itensConsulta = new List<ItemCaixaCombinacao>();

            using (TitaniumEntidades context = new TitaniumEntidades(connectionString: Login.ConexaoStringTitanium))
            {
                // Distinct categories actually used by records, so the combo box offers no
                // category that would produce an empty report.
                foreach (short? itemCategoria in
                    (from p in context.geral_veiculo_maquina
                     select p.codi_categoria_imobilizado).Distinct().ToList())
                {
                    // One query per distinct category; codes without a matching category row are
                    // skipped.
                    geral_categoria_imobilizado categoria = (from p in context.geral_categoria_imobilizado
                                                             where p.codi_categoria_imobilizado == itemCategoria
                                                             select p).FirstOrDefault();
                    if (categoria != null)
                    {
                        string texto = categoria.nome_categoria_imobilizado;
                        // A null category code becomes key 0 through GetValueOrDefault.
                        itensConsulta.Add(item: new ItemCaixaCombinacao { chaveNumerica = itemCategoria.GetValueOrDefault(), texto = texto});
                    }
                }
            }

            // Sorts by category name before "TODAS" is inserted, so "TODAS" stays first regardless
            // of its text.
            itensConsulta = new List<ItemCaixaCombinacao>(itensConsulta.OrderBy(p => p.texto));

            // Key 0 means "no category filter": the search keeps every record when the selected
            // code is 0.
            itensConsulta.Insert(0, new ItemCaixaCombinacao(chaveCaractere: null, chaveNumerica: 0, "TODAS"));

            this.categoriaImobilizadoComboBox.ItemsSource = itensConsulta;
            // Starts on "TODAS", so the default report covers every category.
            this.categoriaImobilizadoComboBox.SelectedIndex = 0;

            // ---------------------------

            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        /// <summary>
        ///     Método que é disparado ao trocar o relatório selecionado
        /// </summary>
        /// <param name="sender">      Objeto de origem do evento (ListBox) </param>
        /// <param name="e">           Evento </param>
        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        ///    Método que é disparado ao clicar no botão Gerar Relatório
        /// </summary>
        public void relatorioButton_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // ---------------------------

            RelatorioBase relatorio = this.selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            // ===========================
            // Verificação de Dados

            if (relatorio?.ClasseRelatorio == null)
            {
                // Shown when nothing is selected or the entry has no report class; nothing is
                // queried.
                MensagemAlerta.Exibe
                (
                    mensagem: $"{Login.UsuarioRegistrado.nome_usuario}, nenhum relatório válido foi selecionado.",
                    tipo: CorFundo.CINZA
                );

                return;
            }

            // ---------------------------

            if (this.categoriaImobilizadoComboBox.SelectedValue == null)
            {
                // Guards the int.Parse that follows, which would throw on a null value.
                MensagemAlerta.Exibe
                (
                    mensagem: $"{Login.UsuarioRegistrado.nome_usuario}, selecione a Categoria do Imobilizado corretamente.",
                    tipo: CorFundo.CINZA
                );

                // Puts focus back on the combo box so the user can correct the choice.
                this.categoriaImobilizadoComboBox.Focus();
                return;
            }

            // ===========================

            int codigoCategoriaSelecionada = int.Parse(this.categoriaImobilizadoComboBox.SelectedValue.ToString());

            // ===========================
            // Pesquisa

            List<VeiculoMaquinaImobilizadoItem> itensPesquisaLocal = new List<VeiculoMaquinaImobilizadoItem>();

            // The whole category is loaded first; status and harvester filters are applied row by
            // row in memory.
            using (TitaniumEntidades context = new TitaniumEntidades(connectionString: Login.ConexaoStringTitanium))
            {
                // Monta a consulta com Entity
                foreach (geral_veiculo_maquina itemVeiculoMaquinaImobilizado in
                    context.geral_veiculo_maquina.Where(p => (codigoCategoriaSelecionada == 0 || p.codi_categoria_imobilizado == codigoCategoriaSelecionada)).ToList())
                {
                    // Skips a record whose status is none of D, O, M or B, but only when all four
                    // status boxes are checked. If any box is unchecked, such a record passes
                    // every status test below and is kept with no status text.
                    if (TrataBooleano.EhVerdadeiro(this.statusDisponivelCheckBox.IsChecked) && itemVeiculoMaquinaImobilizado.stat_veiculo_maquina != "D" &&
                        TrataBooleano.EhVerdadeiro(this.statusOcupadoCheckBox.IsChecked) && itemVeiculoMaquinaImobilizado.stat_veiculo_maquina != "O" &&
                        TrataBooleano.EhVerdadeiro(this.statusManutencaoCheckBox.IsChecked) && itemVeiculoMaquinaImobilizado.stat_veiculo_maquina != "M" &&
                        TrataBooleano.EhVerdadeiro(this.statusBaixadoCheckBox.IsChecked) && itemVeiculoMaquinaImobilizado.stat_veiculo_maquina != "B")
                    {
                        continue;
                    }

                    // Each of these four tests drops a record whose status box is unchecked. For
                    // example, with only Disponível checked, a record with status "O" is skipped
                    // here and one with "D" goes on.
                    if (itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "D" && !TrataBooleano.EhVerdadeiro(this.statusDisponivelCheckBox.IsChecked))
                    {
                        continue;
                    }

                    if (itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "O" && !TrataBooleano.EhVerdadeiro(this.statusOcupadoCheckBox.IsChecked))
                    {
                        continue;
                    }

                    if (itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "M" && !TrataBooleano.EhVerdadeiro(this.statusManutencaoCheckBox.IsChecked))
                    {
                        continue;
                    }

                    if (itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "B" && !TrataBooleano.EhVerdadeiro(this.statusBaixadoCheckBox.IsChecked))
                    {
                        continue;
                    }

                    // Checked keeps only harvesters; unchecked keeps every machine.
                    if (TrataBooleano.EhVerdadeiro(this.somenteColheitadeiraCheckBox.IsChecked) &&
                        !TrataBooleano.EhVerdadeiro(itemVeiculoMaquinaImobilizado.stat_maquina_colheitadeira))
                    {
                        continue;
                    }

                    // A null acquisition value is stored as 0, so the report never receives a null
                    // amount.
                    VeiculoMaquinaImobilizadoItem itemTemporario = new VeiculoMaquinaImobilizadoItem
                    {
                        nomeVeiculoMaquinaImobilizado = itemVeiculoMaquinaImobilizado.desc_veiculo_maquina,
                        placaVeiculoMaquinaImobilizado = itemVeiculoMaquinaImobilizado.plac_veiculo,
                        modeloVeiculoMaquinaImobilizado = itemVeiculoMaquinaImobilizado.mode_veiculo_maquina,
                        anoVeiculoMaquinaImobilizado = itemVeiculoMaquinaImobilizado.afab_veiculo_maquina,
                        codigoPatrimonio = itemVeiculoMaquinaImobilizado.codi_patrimonio,
                        valorVeiculoMaquinaImobilizado = itemVeiculoMaquinaImobilizado.valo_aquisicao ?? 0,
                    };

                    // Codes other than D, O, M and B leave the status text null.
                    if (itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "D")
                    {
                        itemTemporario.statusVeiculoMaquinaImobilizado = "DISPONIVEL";
                    }
                    else if (itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "O")
                    {
                        itemTemporario.statusVeiculoMaquinaImobilizado = "OCUPADO";
                    }
                    else if (itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "M")
                    {
                        itemTemporario.statusVeiculoMaquinaImobilizado = "MANUTENÇÃO";
                    }
                    else if (itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "B")
                    {
                        itemTemporario.statusVeiculoMaquinaImobilizado = "BAIXADO";
                    }

                    // One lookup per record; a missing category shows as "????" instead of
                    // failing.
                    geral_categoria_imobilizado categoria = context.geral_categoria_imobilizado.FirstOrDefault(p => p.codi_categoria_imobilizado == itemVeiculoMaquinaImobilizado.codi_categoria_imobilizado);
                    itemTemporario.categoriaImobilizado = categoria == null ? "????" : categoria.nome_categoria_imobilizado;

                    itensPesquisaLocal.Add(item: itemTemporario);
                }
            }

            // ===========================
            // Checagem de existência de dados

            if (!itensPesquisaLocal.Any())
            {
                // Shown when no record passes the filters; returning here leaves the report's data
                // source and parameters untouched.
                MensagemAlerta.Exibe
                (
                    mensagem: "Sem lançamentos para imprimir !",
                    tipo: CorFundo.CINZA
                );

                return;
            }

            // ===========================
            // Prepara fonte de dados

            relatorio.ClasseRelatorio.SetDataSource(itensPesquisaLocal);
            // Marks the entry as using the in-memory list just set, replacing the false it was
            // built with.
            relatorio.FonteDeDadosLocal = true;

            // ===========================

            relatorio.Parametros.Clear();

            // ---------------------------

            string tituloFiltroRelatorio =
                "Categoria do Imobilizado:" + this.categoriaImobilizadoComboBox.Text + " - " +
                (TrataBooleano.EhVerdadeiro(this.somenteColheitadeiraCheckBox.IsChecked) ? "Somente Colheitadeiras - " : "");

            // Builds the status list. Each later label is prefixed with ", " only when something
            // already follows "Status :". For example, Disponível and Manutenção checked give
            // "Status :DISPONÍVEL , MANUTENÇÃO", and no boxes checked give just "Status :".
            string tituloFiltroRelatorioStatus =
                "Status :" +
                (TrataBooleano.EhVerdadeiro(this.statusDisponivelCheckBox.IsChecked) ? "DISPONÍVEL " : "");

            if (TrataBooleano.EhVerdadeiro(this.statusOcupadoCheckBox.IsChecked))
            {
                // Comparing with the bare prefix tells whether a label has already been added.
                if (tituloFiltroRelatorioStatus != "Status :")
                {
                    tituloFiltroRelatorioStatus = tituloFiltroRelatorioStatus + ", ";
                }

                tituloFiltroRelatorioStatus = tituloFiltroRelatorioStatus + "OCUPADO";
            }

            if (TrataBooleano.EhVerdadeiro(this.statusManutencaoCheckBox.IsChecked))
            {
                if (tituloFiltroRelatorioStatus != "Status :")
                {
                    tituloFiltroRelatorioStatus = tituloFiltroRelatorioStatus + ", ";
                }

                tituloFiltroRelatorioStatus = tituloFiltroRelatorioStatus + "MANUTENÇÃO";
            }

            if (TrataBooleano.EhVerdadeiro(this.statusBaixadoCheckBox.IsChecked))
            {
                if (tituloFiltroRelatorioStatus != "Status :")
                {
                    tituloFiltroRelatorioStatus = tituloFiltroRelatorioStatus + ", ";
                }

                tituloFiltroRelatorioStatus = tituloFiltroRelatorioStatus + "BAIXADO";
            }

            // Joins the category and status texts with a space. For example, "TODAS" with only
            // Ocupado checked gives "Categoria do Imobilizado:TODAS -  Status :OCUPADO".
            relatorio.DefineParametro(nomeParametro: "tituloFiltroRelatorio", tituloFiltroRelatorio + " " + tituloFiltroRelatorioStatus);

            // Passes the check box state as a boolean, with TrataBooleano.EhVerdadeiro turning the
            // nullable IsChecked into a plain bool.
            relatorio.DefineParametro(nomeParametro: "mostrarValorAquisicao", TrataBooleano.EhVerdadeiro(this.mostrarValorAquisicaoCheckBox.IsChecked));

            // The four status flags are sent to the report separately as well as inside the title
            // text.
            relatorio.DefineParametro(nomeParametro: "statusDisponivel", TrataBooleano.EhVerdadeiro(this.statusDisponivelCheckBox.IsChecked));
            relatorio.DefineParametro(nomeParametro: "statusOcupado", TrataBooleano.EhVerdadeiro(this.statusOcupadoCheckBox.IsChecked));
            relatorio.DefineParametro(nomeParametro: "statusManutencao", TrataBooleano.EhVerdadeiro(this.statusManutencaoCheckBox.IsChecked));
            relatorio.DefineParametro(nomeParametro: "statusBaixado", TrataBooleano.EhVerdadeiro(this.statusBaixadoCheckBox.IsChecked));

            // Mirrors the harvester filter already applied to the rows.
            relatorio.DefineParametro(nomeParametro: "somenteColheitadeira", TrataBooleano.EhVerdadeiro(this.somenteColheitadeiraCheckBox.IsChecked));

            // ===========================

            new Controles.Report(relatorio, exibeRelatorio: true);
        }

        /// <summary>
        ///     Fecha a janela ao pressionar a tecla ESC
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Marks the key as handled so it does not reach other handlers, then hides rather
                // than closes the window.
                e.Handled = true;
                this.Hide();
            }
            else if (e.Key == Key.F9)
            {
                e.Handled = true;
                // F9 runs the same path as the button; null arguments are fine because the handler
                // never reads sender or e.
                this.relatorioButton_OnClick(null, null);
            }
        }

        /// <summary>
        ///  Método que é disparado ao clicar no botão Sair
        /// </summary>
        private void sairButton_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // Hides instead of closing, keeping the window instance and its state for reuse.
            this.Hide();
        }

        /// <summary>
        ///     Método que é disparado ao carregar a janela
        /// </summary>
        private void RelatorioWindow_OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Sends a Tab key-down through KeyboardSimulator once the window has loaded.
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        /// <summary>
        ///     Evento disparado ao pressionar a tecla na lista de seleção dos Relatórios
        /// </summary>
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter is swallowed in the list box and replaced by a Tab key-down.
                e.Handled = true;
                MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }

    /// <summary>
    ///     Classe que representa o registro da consulta em tela
    /// </summary>
    public class VeiculoMaquinaImobilizadoItem
    {
        /// <summary>
        ///     Nome do Veículo, Máquina ou Imobilizado
        /// </summary>
        public string nomeVeiculoMaquinaImobilizado
        {
            get;
            set;
        }

        /// <summary>
        ///     Placa do Veículo, Máquina ou Imobilizado
        /// </summary>
        public string placaVeiculoMaquinaImobilizado
        {
            get;
            set;
        }

        /// <summary>
        ///     Modelo do Veículo, Máquina ou Imobilizado
        /// </summary>
        public string modeloVeiculoMaquinaImobilizado
        {
            get;
            set;
        }

        /// <summary>
        ///     Ano do Veículo, Máquina ou Imobilizado
        /// </summary>
        public string anoVeiculoMaquinaImobilizado
        {
            // Copied from afab_veiculo_maquina as text.
            get;
            set;
        }

        /// <summary>
        ///     Categoria do Imobilizado
        /// </summary>
        public string categoriaImobilizado
        {
            // Holds "????" when the record's category code has no matching category row.
            get;
            set;
        }

        /// <summary>
        ///     Status do Veículo, Máquina ou Imobilizado
        /// </summary>
        public string statusVeiculoMaquinaImobilizado
        {
            // One of DISPONIVEL, OCUPADO, MANUTENÇÃO or BAIXADO, or null for any other status
            // code.
            get;
            set;
        }

        /// <summary>
        ///     Código do Patrimônio do Veículo, Máquina ou Imobilizado
        /// </summary>
        public string codigoPatrimonio
        {
            get;
            set;
        }

        /// <summary>
        ///     Valor de Aquisição do Veículo, Máquina ou Imobilizado
        /// </summary>
        public decimal valorVeiculoMaquinaImobilizado
        {
            // Set to 0 when the stored acquisition value is null.
            get;
            set;
        }
    }
}
