using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.Empresa
{
    /// <summary>
    /// Companies and branches. Include opens DetalheEmpresa for a new company, within the licence
    /// limit; companies are retired by clearing stat_ativa, so the delete button is hidden.
    /// </summary>
    public class ListaEmpresa : UserControl, ILista
    {
        private const string Titulo = "Empresas / Filiais";

        public TitaniumEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Titanium_Ambiente_EmpresasTL;
        public ListaBase ListaBaseTela { get; private set; }
        public IEnumerable<object> Colecao
        {
            get
            {
                var query = Contexto.sistema_empresa.OrderBy(p => p.codi_empresa);
                return Filtro == null ? query.ToList() : query.Where(Filtro);
            }
        }
        public Func<object, bool> Filtro { get; set; }

        public ListaEmpresa()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
            var colunas = new List<DataGridColumn>
                              {
                                  new ColunaTexto("Código", new Binding("codi_empresa"), 0.08, AlinhamentoColuna.DIREITA),
                                  new ColunaTexto("Razão Social", new Binding("nome_razao_social"), 0.4, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Nome de Fantasia", new Binding("nome_fantasia"), 0.3, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("CNPJ", new Binding("nume_cnpj"), 0.15, AlinhamentoColuna.ESQUERDA),
                              };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) { TipoTelaDetalhe = typeof(DetalheEmpresa) };
            ListaBaseTela.OcultaBotaoExcluir = true;
            AddChild(ListaBaseTela);
        }

        public bool AplicaPesquisa(object o)
        {
            var textoPesquisa = ListaBaseTela.TextoPesquisa.RemoveAcentos().Trim().ToUpper();
            if (string.IsNullOrWhiteSpace(textoPesquisa)) return true;
            var empresa = (sistema_empresa)o;
            return (empresa.nome_razao_social + "_" + empresa.nome_fantasia).RemoveAcentos().ToUpper().Contains(textoPesquisa);
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
