using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.CentroDeCustos
{
    /// <summary>
    /// Cost centre list, opened as a search popup by the screens that pick a cost centre. There is
    /// no cost centre detail screen, so ListaBase hides include, view and delete.
    /// </summary>
    public class ListaCentroDeCustos : UserControl, ILista
    {
        private const string Titulo = "Centros de Custo";

        public TitaniumEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_CentroDeCustosTL;
        public ListaBase ListaBaseTela { get; private set; }
        public IEnumerable<object> Colecao
        {
            get
            {
                // Same order as CentroDeCustosItem, which the callers' combo boxes use.
                var query = Contexto.cash_centro_custo.OrderBy(p => p.nume_codigo_reduzido);
                return Filtro == null ? query.ToList() : query.Where(Filtro);
            }
        }
        public Func<object, bool> Filtro { get; set; }

        public ListaCentroDeCustos()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
            var colunas = new List<DataGridColumn>
                              {
                                  new ColunaTexto("Reduzido", new Binding("nume_codigo_reduzido"), 0.15, AlinhamentoColuna.DIREITA),
                                  new ColunaTexto("Centro de Custo", new Binding("nome_centro_custo"), 0.85, AlinhamentoColuna.ESQUERDA),
                              };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) { TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindow) };
            ListaBaseTela.AdicionaParametroPesquisa("Nome", "nome_centro_custo");
            ListaBaseTela.AdicionaParametroPesquisa("Código Reduzido", "nume_codigo_reduzido");
            AddChild(ListaBaseTela);
        }

        /// <summary>
        /// Index 0 matches the name without accents; index 1 matches the reduced code exactly.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            var textoPesquisa = ListaBaseTela.TextoPesquisa.RemoveAcentos().Trim().ToUpper();
            if (string.IsNullOrWhiteSpace(textoPesquisa)) return true;
            var centroCusto = (cash_centro_custo)o;
            if (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex == 1)
                return (centroCusto.nume_codigo_reduzido ?? "") == textoPesquisa;
            return (centroCusto.nome_centro_custo ?? "").RemoveAcentos().ToUpper().Contains(textoPesquisa);
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
