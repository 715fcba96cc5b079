/*
 * Lists brands and manufacturers in a ListaBase grid with code and name columns, opens
 * DetalheMarcasFabricantes as its detail screen, and handles deletion and text search. It builds
 * its own TitaniumEntidades from the login connection string, and the rows come from that context
 * ordered by name. Deletion first asks GerenciadorExclusao whether the row may go, then asks the
 * user, then deletes the row through the context held by ListaBase and saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.MarcasFabricantes
{
    public class ListaMarcasFabricantes : UserControl, Controles.ILista
    {
        private const string Titulo = "Marca / Fabricante";
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela { get { return Permissoes.Titanium_Cadastro_MarcaFabricanteTL; } }
        public ListaBase ListaBaseTela { get; private set; }
        public IEnumerable<object> Colecao
        {
            get
            {
                // When Filtro is null the ordered query runs at once into a list; otherwise the
                // delegate filter runs in memory, deferred, over the ordered rows. Filtro is still
                // null when the constructor reads this property, so ListaBase receives a loaded
                // list.
                IOrderedQueryable<geral_marca_fabricante> lista = Contexto.geral_marca_fabricante.OrderBy(p => p.nome_marca_fabricante);

                if (Filtro == null)
                    return lista.ToList();
                else
                    return lista.Where(Filtro);
            }
        }
        public Func<object, bool> Filtro { get; set; }

        public ListaMarcasFabricantes()
        {
                        Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            List<DataGridColumn> colunas = new List<DataGridColumn>()
            {
             new ColunaTexto("Código",    new Binding("codi_marca_fabricante"),   0.13,AlinhamentoColuna.ESQUERDA),
             new ColunaTexto("Nome da Marca ou Fabricante",     new Binding("nome_marca_fabricante"),   0.3,AlinhamentoColuna.ESQUERDA),
           
            };
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas);
            ListaBaseTela.TipoTelaDetalhe = typeof(DetalheMarcasFabricantes);
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            this.AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            string resultadoValidacao = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
            // An empty string means deletion is allowed; any other text is the reason, and it is
            // shown before the user is asked to confirm.
            if (resultadoValidacao != "")
            {
                MensagemAlerta.Exibe(resultadoValidacao, CorFundo.VERMELHO);
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("a Marca selecionada "))
                return;

            (ListaBaseTela.Contexto as TitaniumEntidades).geral_marca_fabricante.DeleteObject((geral_marca_fabricante)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Marca excluída com sucesso", CorFundo.ROXO);
        }

        public bool AplicaPesquisa(object o)
        {
            string pesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);
            string nome = ((geral_marca_fabricante)o).nome_marca_fabricante;

            // Search text that is blank after accent removal matches every row; otherwise the
            // name, also stripped of accents, must contain it.
            return string.IsNullOrWhiteSpace(pesquisa) ||
                TrataString.RemoveAcentos(nome).Contains(pesquisa);
        }

        public void AbrePesquisaComposta() { }
    }
}
