using SyvoVio.Utilitarios;
using Titanium.Controles;
using Titanium.Utilitarios;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SyvoVio.Movimento.VigenciaDaBandeira2
{
    /// <summary>
    /// Tela (view) de Lista que exibe os registros da tabela syvovio_vigencia_bandeira2
    /// </summary>
    public class ListaVigenciaDaBandeira2 : UserControl, ILista
    {
        /// <summary>
        /// Variável de uso da tela ( por convenção ter o mesmo nome da entidade)
        /// </summary>
        public SyvoVioEntidades Contexto;

        /// <summary>
        /// Permissão da tela
        /// </summary>
        public Enum PermissaoTela => Permissoes.SyvoVio_Movimento_Vigencia_Bandeira_2TL;

        /// <summary>
        /// Coleção de objetos a serem exibidos na Lista ( DataGrid )
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                // Sorting by the entry number keeps the grid in ascending entry order, both with
                // and without a filter.
                var Registros = Contexto.syvovio_vigencia_bandeira2.OrderBy(p => p.codi_vigencia_bandeira2);

                // With no filter, the query runs once and its results are loaded into a list.
                if (this.Filtro == null)
                {
                    return Registros.ToList();
                }
                else
                {
                    // Filtro is a Func and not an Expression, so the filter runs in memory over
                    // every loaded row. The result is lazy and is evaluated again on each
                    // enumeration.
                    return Registros.Where(Filtro);
                }
            }
        }

        /// <summary>
        /// Filtro de pesquisa que é aplicado sobre o resultado da consulta que retornou a <see cref="Colecao"/>
        /// </summary>
        public Func<object, bool> Filtro { get; set; }

        private const string Titulo = "Vigências da Bandeira 2";

        /// <summary>
        /// Tela de lista base exibida por este controle
        /// </summary>
        public ListaBase ListaBaseTela { get; private set; }

        /// <summary>
        /// Construtor da tela (view) 
        /// </summary>
        public ListaVigenciaDaBandeira2()
        {
            // One context serves the whole screen. The entities shown stay tracked by it, so
            // changing one and calling SaveChanges writes that change.
            Contexto = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio);

            List<DataGridColumn> Colunas = new List<DataGridColumn>()
            {
                new ColunaTexto("Lançto"        , new Binding("codi_vigencia_bandeira2")            , 0.07, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Nome / Motivo" , new Binding("nome_motivo")                        , 0.30, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Início"        , new Binding("data_inicio") { StringFormat = "{0:d}" }     , 0.10, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Hr.Início"     , new Binding("hora_inicio")                                , 0.10, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Registrado por", new Binding("sistema_usuario.nome_usuario")       , 0.20, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Término"       , new Binding("data_termino")  { StringFormat = "{0:d}" }   , 0.10, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Hrs.Término"   , new Binding("hora_termino")                               , 0.10, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Canc"          , new Binding("stat_cancelado"){Converter = new ConversorSituacaoCancelado()}
                                                                                                    , 0.06, AlinhamentoColuna.ESQUERDA)

            };

            // Colecao is read once here. Filtro is still null at this point, so the list passed in
            // is the full, unfiltered list.
            this.ListaBaseTela = new ListaBase(Titulo, Contexto, this.Colecao, Colunas)
            {
                TipoTelaDetalhe = typeof(DetalheVigenciaDaBandeira2)
            };
            // Esconde os botões filtrar e relatorio
            this.ListaBaseTela.OcultaBotaoFiltrar = true;
            this.ListaBaseTela.OcultaBotaoRelatorio = true;

            // Associa o evento ExcluiSelecionado ao método ListaBaseExcluiSelecionado ( criado abaixo )
            this.ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            // Esconde o botão Filtrar
            this.ListaBaseTela.OcultaBotaoFiltrar = true;

            // Troca o nome do botão 
            this.ListaBaseTela.excluirButton.Titulo = "Cancelar";

            // Adiciona critérios de pesquisa
            this.ListaBaseTela.AdicionaParametroPesquisa("Lançto", "codi_vigencia_bandeira2");
            // The order of these calls sets the combo box indexes that AplicaPesquisa relies on: 0
            // is the entry number and 1 is the name/reason.
            this.ListaBaseTela.AdicionaParametroPesquisa("Nome/Motivo", "nome_motivo");
            
            // Adiciona a tela criada acima a este controle
            AddChild(this.ListaBaseTela);
        }

        /// <summary>
        /// Método associado ao evento ExcluiSelecionado
        /// </summary>
        /// <param name="sender">Quem disparou o evento ( não usado aqui)</param>
        /// <param name="e">Evento disparado</param>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // Verifica se o usuário selecionou algum registro na Lista
            if (ListaBaseTela.ItemSelecionado == null)
            {
                MensagemAlerta.Exibe(
                    $"É necessário selecionar o Plantão na Lista para poder cancelá-lo");
                // Nothing is changed when no row is selected.
                return;
            }

            // Sabendo que há o que excluir, vamos converter o Item selecionado para syvovio_vigencia_bandeira2
            syvovio_vigencia_bandeira2 Item = ListaBaseTela.ItemSelecionado as syvovio_vigencia_bandeira2;

            // Confirma se o usuário realmente que excluir o item
            if (System.Windows.MessageBox.Show(
                "Confirma o CANCELAMENTO da  Vigência da Bandeira 2 " + Item.codi_vigencia_bandeira2.ToString() +
                "  de " + Item.data_inicio.Value.ToShortDateString() + " às " + Item.hora_inicio.ToString() + "?",
                "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                // Any answer other than Yes leaves the entry untouched.
                return;
            }

            // Cancelling only sets the flag. The row stays in the table and the list still shows
            // it, with the Canc column converted from this flag.
            Item.stat_cancelado = true;
            // ListaBaseTela.Contexto is the context handed over at construction, which is the one
            // tracking Item.
            ListaBaseTela.Contexto.SaveChanges();

            MensagemAlerta.Exibe(
                $"Vigência  " + Item.codi_vigencia_bandeira2.ToString() + " CANCELADA com sucesso",
                Titanium.Controles.CorFundo.VERDEESCURO, 0);

        }
        /// <summary>
        /// Método que aplica a pesquisa realizada na ListaBase na propriedade Colecao
        /// </summary>
        public bool AplicaPesquisa(object registro)
        {
            // Only the typed text is upper-cased. Accent removal is applied to the record field,
            // not to the search text.
            string Texto = ListaBaseTela.TextoPesquisa.ToUpper();

            if ( string.IsNullOrEmpty(Texto) )
            {
                // An empty search matches every record.
                return true;
            }

            // By default the search matches the entry number as text, so typing "12" also matches
            // 112 and 120.
            string Campo = (registro as syvovio_vigencia_bandeira2).codi_vigencia_bandeira2.ToString();

            // Index 1 is "Nome/Motivo", the second parameter added in the constructor.
            if (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex == 1)
            {
                Campo = (registro as syvovio_vigencia_bandeira2).nome_motivo;
            }

            // The match is a substring test after removing accents and upper-casing, so "sao"
            // finds "São Paulo".
            return TrataString.RemoveAcentos(Campo).ToUpper().Contains(Texto);
        }
    }
}
