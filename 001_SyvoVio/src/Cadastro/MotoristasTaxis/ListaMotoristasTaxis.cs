/*
 * User control that lists taxi drivers inside a ListaBase grid, with seven columns, a code or name
 * search and a delete handler. Colecao supplies the rows ordered by name, and AplicaPesquisa is
 * the search predicate applied to each row. Building the control also strips one leading zero from
 * stored cell phone numbers and saves the context, so opening the list writes to the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

// ReSharper disable once CheckNamespace

namespace SyvoVio.Cadastro.MotoristasTaxis
{
    public class ListaMotoristasTaxis : UserControl, ILista
    {
        private const string Titulo = "Motoristas de Táxis";


        /// <summary>
        /// Holds either the context passed to the constructor or a new one on the SyvoVio
        /// connection; Colecao, the phone cleanup and ListaBase all use it.
        /// </summary>
        public SyvoVioEntidades Contexto;

        /// <summary>
        /// Reports Permissoes.SyvoVio_Cadastro_MotoristasTaxisTL, whose code is 1.
        /// </summary>
        public Enum PermissaoTela => Permissoes.SyvoVio_Cadastro_MotoristasTaxisTL;

        public IEnumerable<object> Colecao
        {
            get
            {
                // With no Filtro, the ordered query is materialized at once. With a Filtro, the
                // Func overload of Where filters lazily in memory as the rows are read.
                var colecao = Contexto.syvovio_motorista_taxi.OrderBy(p => p.nome_motorista_taxi);
                return Filtro == null ? colecao.ToList() : colecao.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }

        public ListaBase ListaBaseTela { get; private set; }

        public ListaMotoristasTaxis(SyvoVioEntidades contexto)
        {
            Contexto = contexto ??new SyvoVioEntidades(Login.ConexaoStringSyvoVio);

            var colunas = new List<DataGridColumn>
                              {
                                  new ColunaTexto(@"Código",
                                                  new System.Windows.Data.Binding("nume_motorista_taxi"),
                                                  0.05),
                                  new ColunaTexto("Nome Motorista",
                                                  new System.Windows.Data.Binding("nome_motorista_taxi"),
                                                  0.35),
                                  new ColunaTexto("Vencto.CNH",
                                                  new System.Windows.Data.Binding("data_vencimento_cnh")
                                                  {
                                                      StringFormat = "{0:d}",
                                                      Converter = new ConversorDataNulo()
                                                  },
                                                  0.08),
                                  new ColunaTexto("Telefone Celular",
                                                  new System.Windows.Data.Binding("fone_celular"){Converter = new ConversorNumTelefone()},
                                                  0.1),
                                  new ColunaTexto("+ Telefone 1",
                                                  new System.Windows.Data.Binding("fone_primario"){Converter = new ConversorNumTelefone()},
                                                  0.1),
                                  new ColunaTexto("+ Telefone 2",
                                                  new System.Windows.Data.Binding("fone_secundario"){Converter = new ConversorNumTelefone()},
                                                  0.10),
                                  new ColunaTexto("Baixa",
                                                  new System.Windows.Data.Binding("data_inativo")
                                                  {
                                                      StringFormat = "{0:d}",
                                                      Converter = new ConversorDataNulo()
                                                  },
                                                  0.08)
                              };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
                                {
                                    TipoTelaDetalhe = typeof(DetalheMotoristasTaxis)
                                };
            ListaBaseTela.OcultaBotaoFiltrar = true;
            ListaBaseTela.OcultaBotaoRelatorio = true;
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            #region Pesquisa

            // Código must stay the first search parameter, because AplicaPesquisa treats
            // SelectedIndex 0 as a code search.
            ListaBaseTela.AdicionaParametroPesquisa("Código", "nume_motorista_taxi", null);
            ListaBaseTela.AdicionaParametroPesquisa("Nome Motorista", "nome_motorista_taxi", null);
            ListaBaseTela.GridPesquisa.Height = ListaBaseTela.GridPesquisa.Height - 40;

            #endregion

            AddChild(ListaBaseTela);

            // The database query selects numbers starting with 0, and the in-memory check repeats
            // that test with a null guard. Only one zero is removed, so 0123 becomes 123 and 00123
            // becomes 0123.
            Contexto.syvovio_motorista_taxi.Where(p => p.fone_celular.StartsWith("0")).ToList().ForEach(q =>
                {
                    if (q.fone_celular != null && q.fone_celular.StartsWith("0"))
                    {
                        q.fone_celular = q.fone_celular.Substring(1);
                    }
                });
            // This also commits any other pending changes held by a context passed in by the
            // caller.
            Contexto.SaveChanges();
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // An empty string means the deletion is allowed; any other text is the reason shown to
            // the user before aborting.
            var retornoExclusao = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            if (retornoExclusao != "")
            {
                MensagemAlerta.Exibe(retornoExclusao, CorFundo.LARANJA);
                return;
            }

            if (MessageBox.Show(@"Confirma a exclusão do Motorista selecionado?", "Confirmação", MessageBoxButton.YesNo)
                != MessageBoxResult.Yes) return;

            (ListaBaseTela.Contexto as SyvoVioEntidades).syvovio_motorista_taxi.DeleteObject(
                ListaBaseTela.ItemSelecionado as syvovio_motorista_taxi);

            // The deletion goes through ListaBaseTela.Contexto, cast to SyvoVioEntidades, and is
            // committed right after the user confirms.
            ListaBaseTela.Contexto.SaveChanges();

            MensagemAlerta.Exibe("Item excluído com sucesso", CorFundo.VERDE);
        }

        public bool AplicaPesquisa(object o)
        {
            // An empty search text accepts every row.
            if (string.IsNullOrEmpty(ListaBaseTela.TextoPesquisa)) return true;

            // Accents are removed from both the search text and the driver name so they compare
            // alike, but Contains stays case-sensitive.
            var textoProcurado = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

            var eTicketCorrida = (syvovio_motorista_taxi)o;

            var cliente = TrataString.RemoveAcentos(((syvovio_motorista_taxi)o).nome_motorista_taxi);

            // The match becomes an exact code comparison only when Código is selected and the text
            // is numeric; for example, 12 matches code 12 but not 120. Otherwise, including
            // non-numeric text with Código selected, the search falls through to the name.
            int codigoInt;
            // Codigo
            if (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex == 0 && int.TryParse(textoProcurado, out codigoInt))
            {
                return eTicketCorrida.nume_motorista_taxi == codigoInt;
            }
            return cliente.Contains(textoProcurado);
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
