/*
 * Lists price-table adjustments in a ListaBase grid, ordered by launch code, and turns the base
 * screen's delete action into a cancellation. A cancellation is accepted only for the latest
 * non-cancelled adjustment of its company. It copies the backed-up bandeira values back onto each
 * route, flags the record as cancelled and saves both in one call. Searching matches typed text
 * against either the code or the motive, depending on the chosen search parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using SyvoVio.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace SyvoVio.Movimento.ReajusteTabelaDePrecos
{
    public class ListaReajusteTabelaDePrecos : UserControl, ILista
    {
        #region Variáveis
        private const string Titulo = "Reajuste da Tabela de Preços de Corridas";
        public SyvoVioEntidades Contexto;
        #endregion

        #region Propriedades
        public Enum PermissaoTela
        {
            get { return Permissoes.SyvoVio_Movimento_ReajusteDaTabelaDePrecosTL; }
        }

        public IEnumerable<object> Colecao
        {
            // Without a Filtro the ordered query runs at once into a list; with one,
            // Enumerable.Where wraps the query, so the filter runs in memory each time the result
            // is enumerated.
            get
            {
                var colecao = Contexto.syvovio_reajuste_tabela.OrderBy(p => p.codi_reajuste_tabela);

                if (Filtro == null)
                    return colecao.ToList();

                return colecao.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }
        public ListaBase ListaBaseTela { get; private set; }
        #endregion

        #region Construtor
        public ListaReajusteTabelaDePrecos()
        {
            // The context is created once per list screen and passed to ListaBase; the cancel
            // handler later saves through ListaBaseTela.Contexto.
            Contexto = new SyvoVioEntidades(Login.ConexaoStringSyvoVio);

            var colunas = new List<DataGridColumn>
                          {
                              new ColunaTexto("Lançto", new Binding("codi_reajuste_tabela"), 0.07, AlinhamentoColuna.CENTRO),
                              new ColunaTexto("Nome / Motivo", new Binding("nome_motivo"), 0.30, AlinhamentoColuna.ESQUERDA),
                              new ColunaTexto("Data Reajuste", new Binding("data_reajuste") { StringFormat = "{0:d}" }, 0.1, AlinhamentoColuna.DIREITA),
                              new ColunaTexto("Hora Reajuste", new Binding("hora_reajuste"), 0.1, AlinhamentoColuna.DIREITA),
                              new ColunaTexto("Registrado por", new Binding("sistema_usuario.nome_usuario"), 0.2, AlinhamentoColuna.ESQUERDA),
                              new ColunaTexto("Canc", new Binding("stat_cancelado") { Converter = new ConversorSituacaoCancelado() },0.06, AlinhamentoColuna.ESQUERDA)
                          };

            // Agora cria a tela para a Lista de Objetos e demais componentes
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
                            {
                                TipoTelaDetalhe = typeof(DetalheReajusteTabelaDePrecos)
                            };
            ListaBaseTela.OcultaBotaoFiltrar = true;
            ListaBaseTela.OcultaBotaoRelatorio = true;
            // The base screen's delete event is routed to the cancel handler, so no record is ever
            // removed.
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            ListaBaseTela.OcultaBotaoFiltrar = true;  // Não Permite Filtrar a Lista

            ListaBaseTela.excluirButton.Titulo = "Cancelar"; // O Processo "Exclui" na verdade apenas marca o Campo como CANCELADO.

            // The order of these calls sets the combo indexes: AplicaPesquisa reads index 1 as
            // nome_motivo and any other index as the code.
            ListaBaseTela.AdicionaParametroPesquisa("Lançto", "codi_reajuste_tabela", null);
            ListaBaseTela.AdicionaParametroPesquisa("Nome/Motivo", "nome_motivo", null);

            this.AddChild(ListaBaseTela);
        }

        /// <summary>
        /// Checks the selection, checks that it is the latest active adjustment, and asks for
        /// confirmation. Then it restores the route prices from the backup rows, marks the
        /// adjustment cancelled and saves.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            if (ListaBaseTela.ItemSelecionado == null)
            {
                MensagemAlerta.Exibe("É necessário selecionar o Reajuste na Lista para cancelá-lo");
                return;
            }

            var itemAtual = ListaBaseTela.ItemSelecionado as syvovio_reajuste_tabela;

            // Só Permite Cancelar o Reajuste se este for o ÚLTIMO feito e Vigente (não pode existir nenhum posterior)
            //           e
            // Se o Cancelamento pretendido NÃO SEJA de um Reajuste que JÁ ESTÁ CANCELADO                             
            var UltimoReajusteVigente = itemAtual.stat_cancelado != true && !Contexto.syvovio_reajuste_tabela.Any(p => p.codi_empresa == itemAtual.codi_empresa
                                                                                    && p.stat_cancelado == false
                                                                                    && p.codi_reajuste_tabela > itemAtual.codi_reajuste_tabela);

            if (!UltimoReajusteVigente)
            {
                MensagemAlerta.Exibe("Opa ! Somente o último Reajuste Vigente pode ser Cancelado. Esse procedimento é necessário para que o Sistema RESTAURE OS VALORES tal qual estavam antes do Reajuste.");
                return;
            }

            if (MessageBox.Show("Atenção !!! Os valores da TABELA serão RESTAURADOS tal qual estavam antes do Reajuste." + 
                                " Confirma o CANCELAMENTO da " + 
                                " do Reajuste da Tabela nº " + itemAtual.codi_reajuste_tabela.ToString() + 
                                "  de " + itemAtual.data_reajuste.Value.ToShortDateString() + 
                                " às " + itemAtual.hora_reajuste.ToString() + "?", "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                return;

            try
            {
                // Restaura o Preço das ROTAS
                foreach (syvovio_reajuste_tabela_backup reajusteRota in itemAtual.syvovio_reajuste_tabela_backup.ToList())
                {
                    if (reajusteRota.syvovio_rota != null)
                    {
                        reajusteRota.syvovio_rota.valo_bandeira_1 = reajusteRota.valo_bandeira_1;
                        reajusteRota.syvovio_rota.valo_bandeira_2 = reajusteRota.valo_bandeira_2;
                    }

                }

                // Atualiza o Reajuste da tabela para "CANCELADO"
                itemAtual.stat_cancelado = true;

                // Salva o Banco
                ListaBaseTela.Contexto.SaveChanges();
            }
            catch (Exception)
            {
                MensagemAlerta.Exibe("NÃO FOI POSSÍVEL cancelar o Reajuste " + itemAtual.codi_reajuste_tabela.ToString() + ".", CorFundo.VERMELHO);
                return;
            }

            MensagemAlerta.Exibe(" Reajuste " + itemAtual.codi_reajuste_tabela.ToString() + " CANCELADO com sucesso. Valores da Tabela restaurados.", CorFundo.VERMELHO);
        }
        #endregion

        #region Pesquisa
        /// <summary>
        /// An empty search text accepts every record. Otherwise the record's code or motive has its
        /// accents removed and must contain the typed text; for example, "12" matches codes 12, 112
        /// and 120.
        /// </summary>
        public bool AplicaPesquisa(object registro)
        {
            var textoPesquisa = ListaBaseTela.TextoPesquisa;
            if (String.IsNullOrEmpty(textoPesquisa))
                return true;

            var stringPesquisaRegistro = (registro as syvovio_reajuste_tabela).codi_reajuste_tabela.ToString();

            if (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex == 1)
                stringPesquisaRegistro = (registro as syvovio_reajuste_tabela).nome_motivo;

            return TrataString.RemoveAcentos(stringPesquisaRegistro, null).Contains(textoPesquisa);
        }
        #endregion
    }
}
