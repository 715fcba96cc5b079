/*
 * Lists the logged-in company's freight letters for a date range inside a ListaBase screen and
 * opens DetalheCartaFrete for details. Colecao builds the query from the static date range in
 * SelecaoFiltroCartaFrete. Until the filter window supplies a Filtro, Colecao also picks a default
 * range itself. Each successful filter selection stores that predicate, refreshes the period
 * caption and reloads the list. The screen also deletes after confirmation, prints the selected
 * letter through EspelhoCartaFrete, and matches search text in AplicaPesquisa.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Titanium.Cadastro.Transportadores;
using Titanium.Controles;
using Titanium.Movimento.CartaFrete.Relatorios;
using Titanium.Utilitarios;

namespace Titanium.Movimento.CartaFrete
{
    public class ListaCartaFrete : UserControl, ILista
    {
        private const string Titulo = "Carta Frete";
        /// <summary>
        /// Created in the constructor from the login connection string and handed to ListaBase,
        /// whose context is used for deletion.
        /// </summary>
        public TitaniumEntidades Contexto;
        public Enum PermissaoTela => Permissoes.Titanium_Movimento_CartaFreteTL;
        public ListaBase ListaBaseTela { get; private set; }

        /// <summary>
        /// Re-evaluated on each read; while no filter is set, each read also overwrites the shared
        /// date range in SelecaoFiltroCartaFrete.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                if (Filtro == null)
                {
                    // The default range starts on the first day of the current month.
                    var dataInicial = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    var dataFinal = DateTime.Today;

                    // If no letter is dated in the current month, the start moves back to the
                    // latest letter's date so the list is not empty; for example, with today on
                    // the 15th and the last letter on the 20th of last month, the range runs from
                    // that 20th to today.
                    if (!Contexto.geral_carta_frete.Any(p => p.data_carta_frete >= dataInicial))
                    {
                        var dataMaxRegistro = Contexto.geral_carta_frete.Max(p => p.data_carta_frete);
                        if (dataMaxRegistro != null)
                            dataInicial = dataMaxRegistro.Value; // último lançado
                    }

                    // último lançado ou hoje
                    dataFinal = Contexto.geral_carta_frete.Max(p => p.data_carta_frete) ?? DateTime.Today;

                    SelecaoFiltroCartaFrete.DataInicialAtual = dataInicial;
                    // The range ends on the latest letter date when that is today or later, and on
                    // today otherwise.
                    SelecaoFiltroCartaFrete.DataFinalAtual = (dataFinal < DateTime.Today) ? dataFinal = DateTime.Today : dataFinal;
                }

                // Restricted to the logged-in company and the shared date range, ordered newest
                // first and, within one date, by highest number first.
                var lista =
                    from p in Contexto.geral_carta_frete
                    where p.codi_empresa == Login.EmpresaRegistrada.codi_empresa
                          && p.data_carta_frete >= SelecaoFiltroCartaFrete.DataInicialAtual
                          && p.data_carta_frete <= SelecaoFiltroCartaFrete.DataFinalAtual
                    orderby p.data_carta_frete descending, p.codi_carta_frete descending
                    select p;
                
                // Without a filter the query runs at once; with one, Where over a Func filters the
                // query results in memory each time they are enumerated.
                if (Filtro == null)
                    return lista.ToList();
                return lista.Where(Filtro);

            }
        }

        /// <summary>
        /// Set from the filter window after a successful selection; while it is null, Colecao
        /// applies its own default range.
        /// </summary>
        public Func<object, bool> Filtro { get; set; }

        public ListaCartaFrete()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("NºCarta Frete", new System.Windows.Data.Binding("codi_carta_frete"), 0.07, AlinhamentoColuna.DIREITA),
                new ColunaTexto("D a t a", new System.Windows.Data.Binding("data_carta_frete") {StringFormat = "{0:d}"}, 0.10, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Nº NF", new System.Windows.Data.Binding("nume_nota_fiscal"), 0.07, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Cliente", new System.Windows.Data.Binding("geral_relacionamento.nome_razao_social"), 0.20, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Transportador", new System.Windows.Data.Binding("geral_transportador.nome_transportador"), 0.18, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Qtde ", new System.Windows.Data.Binding("qtde_carga"){StringFormat="{0:n3}"}, 0.12, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Un", new System.Windows.Data.Binding("unid_medida"), 0.12, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Frete TOTAL", new System.Windows.Data.Binding("valo_total_frete"){StringFormat="{0:n3}"}, 0.12, AlinhamentoColuna.DIREITA),
            };

            // Colecao is read here, so Contexto must already be set; this first read also fixes
            // the default date range that exibeFiltrosAtivos shows.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
            {
                TipoTelaDetalhe = typeof(DetalheCartaFrete),
                JanelaPesquisaComposta = new SelecaoFiltroCartaFrete()
            };

            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (sender, e) =>
            {
                // Filtro is stored before AtualizaLista so the reload reads the new predicate.
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                exibeFiltrosAtivos();
                ListaBaseTela.AtualizaLista();
            };

            ListaBaseTela.OcultaBotaoRelatorio = true;

            ListaBaseTela.AdicionaParametroPesquisa("Nº Carta Frete", "codi_carta_frete");
            ListaBaseTela.AdicionaParametroPesquisa("Data", "data_carta_frete");
            ListaBaseTela.AdicionaParametroPesquisa("Transportador", "geral_transportador.nome_transportador");
            ListaBaseTela.AdicionaParametroPesquisa("Cliente", "geral_relacionamento.nome_razao_social");

            // Captions come in label and value pairs; index 1 is the period value filled by
            // exibeFiltrosAtivos, while the transporter and client values are left empty here.
            ListaBaseTela.AdicionaNovoTituloFiltro("Período:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            ListaBaseTela.AdicionaNovoTituloFiltro("Transportador:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);
            ListaBaseTela.AdicionaNovoTituloFiltro("Cliente:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);

            ListaBaseTela.AdicionaNovoBotaoOperacao("Imprimir Carta Frete", "Ctrl P", imprimirRomaneioButton_Click, ListaBase.AlinhamentoBotao.DIREITA);

            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            AddChild(ListaBaseTela);
            exibeFiltrosAtivos();
        }

        private void exibeFiltrosAtivos()
        {
            // Shows a single short date when start and end are equal, and "start a end" otherwise.
            ListaBaseTela.ObterTituloFiltro(1).Content = SelecaoFiltroCartaFrete.DataInicialAtual.ToShortDateString();
            ListaBaseTela.ObterTituloFiltro(1).Content +=
                (SelecaoFiltroCartaFrete.DataInicialAtual == SelecaoFiltroCartaFrete.DataFinalAtual)
                    ? ""
                    : " a " + SelecaoFiltroCartaFrete.DataFinalAtual.ToShortDateString();

        }

        void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var itemSelecionado = (geral_carta_frete)ListaBaseTela.ItemSelecionado;

            if (!MensagemAlerta.ConfirmaExclusao("a Romaneio de Madeira Serrada Nº " + itemSelecionado.codi_carta_frete))
                return;

            (ListaBaseTela.Contexto as TitaniumEntidades).geral_carta_frete.DeleteObject((geral_carta_frete)ListaBaseTela.ItemSelecionado);
            // The delete stays pending in the context until SaveChanges; a failure there is shown
            // as a message instead of propagating.
            try
            {
                ListaBaseTela.Contexto.SaveChanges();
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Ok. Carta Frete excluída com sucesso", CorFundo.ROXO);
            }
            catch (Exception ex)
            {
                ExcecaoValrazo.mostrarMensagem("Falha ao Excluir Carta Frete.", null, ex);
            }
        }

        private void imprimirRomaneioButton_Click(object sender, EventArgs e)
        {
            // Printing needs a grid selection; the letter is then reloaded by key from this
            // screen's context and passed to the report as a one-item list.
            var itemSelecionado = (geral_carta_frete)ListaBaseTela.GridPesquisa.SelectedItem;

            if (itemSelecionado == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione uma Carta Frete para Imprimir.", CorFundo.VERMELHO);
                return;
            }

            var codigoCartaFrete = itemSelecionado.codi_carta_frete;
            var itemEscolhido = Contexto.geral_carta_frete.First(
                p => p.codi_carta_frete == codigoCartaFrete);

            var relatorio = new RelatorioBase(Titulo, "", new EspelhoCartaFrete())
            {
                FonteDeDadosLocal = true
            };

            var lista = new List<CartaFreteItem> { new CartaFreteItem(itemEscolhido) };

            relatorio.Parametros.Clear();
            relatorio.ClasseRelatorio.SetDataSource(lista);
            new Report(relatorio, true);
        }



        /// <summary>
        /// Every item passes when the search box is blank.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa))
                return true;

            var textoPesquisa = ListaBaseTela.TextoPesquisa;
            // Accents are removed from both the search text and the item text before comparing;
            // string.Contains still compares case-sensitively.
            textoPesquisa = TrataString.RemoveAcentos(textoPesquisa);

            var nota = o as geral_carta_frete;

            // The base text joins the client name, the date and the transporter name.
            var itemPassa = nota.geral_relacionamento.nome_razao_social;
            itemPassa += nota.data_carta_frete.ToString();
            itemPassa += nota.geral_transportador.nome_transportador;

            // The index follows the order of AdicionaParametroPesquisa: 0 adds the letter number,
            // 2 matches on the transporter name alone, 3 adds the client name again, and 1 (Data)
            // keeps the base text.
            switch (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex)
            {
                case 0:
                    itemPassa += nota.codi_carta_frete.ToString();
                    break;
                case 2:
                    itemPassa = nota.geral_transportador.nome_transportador;
                    break;
                case 3:
                    itemPassa += nota.geral_relacionamento.nome_razao_social;
                    break;
            }

            return TrataString.RemoveAcentos(itemPassa).Contains(textoPesquisa);
        }
    }
}
