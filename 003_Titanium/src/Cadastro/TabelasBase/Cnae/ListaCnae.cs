using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.TabelasBase.Cnae
{
    /// <summary>
    /// Lookup list of the CNAE table, opened as a popup that writes nume_cnae back into the
    /// caller's text box. Read-only: no detail screen and nothing is deleted.
    /// </summary>
    public class ListaCnae : UserControl, ILista
    {
        private const string Titulo = "CNAE - Classificação Nacional de Atividades Econômicas";

        public TitaniumEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_CnaeTL;
        public ListaBase ListaBaseTela { get; private set; }
        public IEnumerable<object> Colecao
        {
            get
            {
                var query = Contexto.fiscal_cnae.OrderBy(p => p.nume_cnae);
                return Filtro == null ? query.ToList() : query.Where(Filtro);
            }
        }
        public Func<object, bool> Filtro { get; set; }

        public ListaCnae()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
            var colunas = new List<DataGridColumn>
                              {
                                  new ColunaTexto("CNAE", new Binding("nume_cnae"), 0.15, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Descrição da Atividade", new Binding("desc_cnae"), 0.85, AlinhamentoColuna.ESQUERDA),
                              };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas);
            // Index 0 searches the description, index 1 the number.
            ListaBaseTela.AdicionaParametroPesquisa("Descrição", "desc_cnae");
            ListaBaseTela.AdicionaParametroPesquisa("CNAE", "nume_cnae");
            AddChild(ListaBaseTela);
        }

        /// <summary>
        /// The number is compared by its digits only, so "4711-3/02" and "4711302" both match.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            var textoPesquisa = ListaBaseTela.TextoPesquisa.RemoveAcentos().Trim().ToUpper();
            if (string.IsNullOrWhiteSpace(textoPesquisa)) return true;
            var cnae = (fiscal_cnae)o;
            if (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex == 1)
                return (cnae.nume_cnae ?? "").RemoveNaoNumeros().StartsWith(textoPesquisa.RemoveNaoNumeros());
            return (cnae.desc_cnae ?? "").RemoveAcentos().ToUpper().Contains(textoPesquisa);
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
