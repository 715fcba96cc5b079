/*
 * List screen for departments/sectors. It builds a two-column ListaBase grid over the context's
 * records sorted by name, with DetalheDepartamentoSetor as the detail screen and RelatorioWindow
 * for reports. It also handles text search and deletion. A delete first asks GerenciadorExclusao
 * whether any registered rule blocks the item, then asks the user to confirm, and only then
 * removes the record and saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Win32;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Cadastro.DepartamentoSetor.Relatorios;

namespace Titanium.Cadastro.DepartamentoSetor
{
    public class ListaDepartamentoSetor : UserControl, ILista
    {
        private const string Titulo = "Departamentos / Setores";
        public TitaniumEntidades Contexto;
        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_DepartamentoSetorTL;

        public ListaBase ListaBaseTela { get; private set; }
        public IEnumerable<object> Colecao
        {
            get
            {
                var query = Contexto.geral_departamento_setor.OrderBy(p => p.nome_departamento_setor);
                // With no filter, the sorted query is run into a list. With a filter, the Func
                // runs in memory over the sorted rows, and the result stays lazy, so it is
                // enumerated again on each read.
                return Filtro == null ? query.ToList() : query.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }

        public ListaDepartamentoSetor(TitaniumEntidades contexto)
        {
            // When no context is passed, a new one is opened on the stored connection string.
            Contexto = (contexto ?? new TitaniumEntidades(Login.ConexaoStringTitanium));

            var colunas = new List<DataGridColumn>
                              {
                                  new ColunaTexto("Código", new Binding("codi_departamento_setor"), 0.2, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Departamento/Setor", new Binding("nome_departamento_setor"), 0.8, AlinhamentoColuna.ESQUERDA),
                              };

            // Filtro is still null when the constructor reads Colecao, because object initializers
            // run after the constructor, so ListaBase receives a list that is already filled.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) { TipoJanelaRelatorio = typeof(RelatorioWindow), TipoTelaDetalhe = typeof(DetalheDepartamentoSetor) };
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // Any non-empty message from the deletion rules blocks the delete and is shown
            // instead.
            string mensagem = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
            if (mensagem != "")
            {
                MensagemAlerta.Exibe(mensagem, CorFundo.VERMELHO, 0);
                return;
            }
            if (!MensagemAlerta.ConfirmaExclusao("o Departamento/Setor selecionado")) return;
            (ListaBaseTela.Contexto as TitaniumEntidades).geral_departamento_setor.DeleteObject((geral_departamento_setor)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso", CorFundo.ROXO, 0);
        }

        public Boolean AplicaPesquisa(object o)
        {
            // Both the typed text and the name pass through TrataString.RemoveAcentos and are
            // upper-cased before the substring test. The typed text is also trimmed.
            String textoPesquisaSemAcento = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa).Trim().ToUpper();
            String nomesemAcento = TrataString.RemoveAcentos(((geral_departamento_setor)o).nome_departamento_setor).ToUpper();

            // Blank search text matches every row.
            if (string.IsNullOrWhiteSpace(textoPesquisaSemAcento)) return true;
            return nomesemAcento.Contains(textoPesquisaSemAcento);
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
