using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.TabelasBase.Municipios
{
    /// <summary>
    /// Lookup list of one UF's municipalities, opened as a popup by the address fields. The table
    /// is read-only here, so there is no detail screen and nothing is deleted.
    /// </summary>
    public class ListaMunicipios : UserControl, ILista
    {
        private const string Titulo = "Municípios";

        public TitaniumEntidades Contexto;

        private readonly string Uf;

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_MunicipiosTL;
        public ListaBase ListaBaseTela { get; private set; }
        public IEnumerable<object> Colecao
        {
            get
            {
                var query = Contexto.sistema_municipio.Where(p => p.esta_municipio == Uf).OrderBy(p => p.nome_municipio);
                return Filtro == null ? query.ToList() : query.Where(Filtro);
            }
        }
        public Func<object, bool> Filtro { get; set; }

        public ListaMunicipios(string uf)
        {
            Uf = uf;
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
            var colunas = new List<DataGridColumn>
                              {
                                  new ColunaTexto("Código", new Binding("codi_municipio"), 0.15, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Município", new Binding("nome_municipio"), 0.75, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("UF", new Binding("esta_municipio"), 0.1, AlinhamentoColuna.CENTRO),
                              };

            // The caller reads the chosen row's codi_municipio back through ComboBoxRetornoPesquisa.
            ListaBaseTela = new ListaBase(Titulo + " - " + uf, Contexto, Colecao, colunas);
            AddChild(ListaBaseTela);
        }

        /// <summary>
        /// Accents and case are ignored on both sides, so "cuiaba" finds "Cuiabá".
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            var textoPesquisa = ListaBaseTela.TextoPesquisa.RemoveAcentos().Trim().ToUpper();
            if (string.IsNullOrWhiteSpace(textoPesquisa)) return true;
            return ((sistema_municipio)o).nome_municipio.RemoveAcentos().ToUpper().Contains(textoPesquisa);
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
