/*
 * List screen for fixed-asset categories. It uses the context passed in or opens its own, shows
 * one name column, registers the name as a search parameter, and opens DetalheCategoriaImobilizado
 * for details. Deletion asks the deletion manager first, then the user, then removes the row and
 * saves through ListaBase's context. AplicaPesquisa matches the typed text against category names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.VeiculosMaquinasImoveis
{
    public class ListaCategoriaImobilizado : UserControl, ILista
    {
        private const string Titulo = "Categorias do Imobilizado";

        public TitaniumEntidades Contexto;

        public System.Enum PermissaoTela => Permissoes.Titanium_Cadastro_CategoriaImobilizadoTL;
        public ListaBase ListaBaseTela { get; private set; }
        /// <summary>
        /// Both branches load the whole set sorted by name into a list; when Filtro is set, the
        /// Func is then applied in memory, lazily, each time the result is enumerated.
        /// </summary>
        public IEnumerable<object> Colecao => (Filtro == null) ? (from p in Contexto.geral_categoria_imobilizado orderby p.nome_categoria_imobilizado select p).ToList() : (from p in Contexto.geral_categoria_imobilizado orderby p.nome_categoria_imobilizado select p).ToList().Where(Filtro);
        public Func<object, bool> Filtro { get; set; }

        public ListaCategoriaImobilizado(TitaniumEntidades contexto)
        {
            // A null argument gives the screen a new context of its own; otherwise it shares the
            // caller's context, including any pending changes there.
            Contexto = (contexto == null) ? new TitaniumEntidades(Login.ConexaoStringTitanium) : contexto;
            var coluns = new List<DataGridColumn>();
            coluns.Add(new ColunaTexto("Nome Categoria", new Binding("nome_categoria_imobilizado"), 0.4, AlinhamentoColuna.ESQUERDA));

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, coluns);
            ListaBaseTela.TipoTelaDetalhe = typeof(DetalheCategoriaImobilizado);
            ListaBaseTela.AdicionaParametroPesquisa("Nome Categoria", "nome_categoria_imobilizado", null);
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // As in the job-position list, a non-empty message blocks the deletion and is shown in
            // red before any confirmation.
            var retorno = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            if (retorno != "")
            {
                MensagemAlerta.Exibe(retorno, CorFundo.VERMELHO);
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("da Categoria selecionada ")) return;

            (ListaBaseTela.Contexto as TitaniumEntidades).geral_categoria_imobilizado.DeleteObject((geral_categoria_imobilizado)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Ok. Categoria excluída com sucesso", CorFundo.ROXO);
        }

        public bool AplicaPesquisa(object o)
        {
            // A blank search accepts every row and returns before the cast below, so no row is
            // inspected in that case.
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa)) return true;
            var textoPesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

            // Both texts go through TrataString.RemoveAcentos, so each side gets the same
            // treatment; Contains itself is case-sensitive, so typing "trator" does not match
            // "Trator" unless RemoveAcentos also changes case.
            var nomeVeicoloLabel = TrataString.RemoveAcentos((o as geral_categoria_imobilizado).nome_categoria_imobilizado);

            //Condições nas quais o próprio objeto deve ser retornado
            if (nomeVeicoloLabel.Contains(textoPesquisa)) return true;

            return false;
        }
    }
}
