/*
 * List screen for job positions. It builds a ListaBase with code and description columns over a
 * context it creates itself, and names the detail screen and report window that ListaBase can
 * open. It also handles deletion of the selected row, and AplicaPesquisa matches search text
 * against the description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.TabelasBase.Cargos
{
    public class ListaCargos : UserControl, ILista
    {
        private const string Titulo = "Cargos";

        public TitaniumEntidades Contexto;

        public System.Enum PermissaoTela => Permissoes.Titanium_Cadastro_CargosTL;
        public ListaBase ListaBaseTela { get; private set; }
        /// <summary>
        /// With no filter the rows come back as a list sorted by desc_cargo; with a filter, the
        /// Func-based Where runs in memory over the sorted query each time the sequence is
        /// enumerated. In the constructor Filtro is still null, so ListaBase receives the
        /// materialized list.
        /// </summary>
        public IEnumerable<object> Colecao => (Filtro == null) ? (from p in Contexto.geral_cargo orderby p.desc_cargo select p).ToList() : (from p in Contexto.geral_cargo orderby p.desc_cargo select p).Where(Filtro);
        public Func<object, bool> Filtro { get; set; }

        public ListaCargos()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
            var coluns = new List<DataGridColumn>();
            coluns.Add(new ColunaTexto("Código", new Binding("codi_cargo"), 0.13, AlinhamentoColuna.ESQUERDA));
            coluns.Add(new ColunaTexto("Descrição do Cargo", new Binding("desc_cargo"), 0.10, AlinhamentoColuna.ESQUERDA));

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, coluns);
            ListaBaseTela.TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindow);
            ListaBaseTela.TipoTelaDetalhe = typeof(DetalheCargos);
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // A non-empty reply from the deletion manager is shown in red as the reason and stops
            // the deletion before the user is asked to confirm.
            var retorno = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            if (retorno != "")
            {
                MensagemAlerta.Exibe(retorno, CorFundo.VERMELHO);
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("o item selecionado ")) return;

            (ListaBaseTela.Contexto as TitaniumEntidades).geral_cargo.DeleteObject((geral_cargo)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso", CorFundo.ROXO);
        }

        public bool AplicaPesquisa(object o)
        {
            // The typed text is trimmed and upper-cased but the description is not, and Contains
            // is case-sensitive: typing " gerente " becomes "GERENTE", which matches "GERENTE
            // GERAL" but not "Gerente Geral".
            var textoPesquisa = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
            var nomeCargoLabel = ((geral_cargo)o).desc_cargo;

            //Condições nas quais o próprio objeto deve ser retornado
            if (string.IsNullOrWhiteSpace(textoPesquisa)) return true;
            if (nomeCargoLabel.Contains(textoPesquisa)) return true;

            return false;
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
