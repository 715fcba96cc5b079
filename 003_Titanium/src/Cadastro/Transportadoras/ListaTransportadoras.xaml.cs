/*
 * Lists carriers in a ListaBase grid with five columns and supports quick search.
 * DetalheTransportadoras serves as the detail screen and RelatorioWindow as the report window.
 * Deletion first asks GerenciadorExclusao for dependent records, then the user's confirmation,
 * before removing the record and saving.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Objects;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Transportadoras
{
    public class ListaTransportadoras : UserControl, ILista
    {
        private const string Titulo = "Transportadoras";

        public TitaniumEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_TransportadoresTL;

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                ObjectSet<geral_transportadora> transportadoras = Contexto.geral_transportadora;
                // Without a filter the whole set is loaded into a list. With one, the cast to
                // IEnumerable<object> makes Where run in memory over the enumerated set, deferred
                // until read.
                if (Filtro == null)
                    return transportadoras.ToList<object>();
                return ((IEnumerable<object>)transportadoras).Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }



        public ListaTransportadoras(TitaniumEntidades contexto)
        {
            // Without a context, a new one is created from the login connection string.
            Contexto = contexto ?? new TitaniumEntidades(Login.ConexaoStringTitanium);

            var ColunasGrip = new List<DataGridColumn>
            {
                new ColunaTexto("Código", new Binding("codi_transportadora"), 0.13, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Nome da Transportadora", new Binding("nome_transportadora"), 0.35, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Telefone Primário", new Binding("fone_primario"), 0.20, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Telefone Secundario", new Binding("fone_secundario"), 0.20, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Telefone Celular", new Binding("fone_celular"), 0.20, AlinhamentoColuna.ESQUERDA)

            };

            // Colecao is read here while Filtro is still null, so the grid receives the whole set
            // as a list.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, ColunasGrip)
            {
                TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindow),
                TipoTelaDetalhe = typeof(DetalheTransportadoras)
            };

            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            AddChild(ListaBaseTela);

        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            //Verifica se o registro tem movimentação em outros locais do sistema relacionados com a tabela
            var dependencias = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
            //Se possuir cancela a exclusão
            if (dependencias != "")
            {
                // A non-empty dependency text aborts the deletion and is shown in red.
                MensagemAlerta.Exibe(dependencias, CorFundo.VERMELHO);
                return;
            }

            // Declining the confirmation leaves the record untouched; otherwise it is deleted and
            // saved through the list's own context, followed by a success message.
            if (MensagemAlerta.ConfirmaExclusao("o item selecionado") == false) return;

            (ListaBaseTela.Contexto as TitaniumEntidades).geral_transportadora.DeleteObject((geral_transportadora)ListaBaseTela.ItemSelecionado);

            ListaBaseTela.Contexto.SaveChanges();

            MensagemAlerta.Exibe(
                                Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso",
                                CorFundo.ROXO);
        }

        public void AbrePesquisaComposta()
        {
        }



        public bool AplicaPesquisa(object o)
        {
            var pesquisaDigitada = ListaBaseTela.TextoPesquisa;

            // Blank search text matches every carrier. Otherwise the trimmed text is upper-cased
            // and matched with case-sensitive Contains, so " abc " finds names containing ABC.
            return string.IsNullOrWhiteSpace(pesquisaDigitada) ||
                ((geral_transportadora)o).nome_transportadora.Contains(pesquisaDigitada.Trim().ToUpper());
        }
    }
}
