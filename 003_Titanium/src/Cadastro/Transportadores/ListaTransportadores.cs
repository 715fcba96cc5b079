/*
 * Builds the carrier list screen by handing its grid columns, search parameters, delete handler
 * and the sorted record collection to a hosted ListaBase control. Colecao supplies the records
 * ordered by name, optionally narrowed by Filtro. AplicaPesquisa is a per-record predicate that
 * matches the ListaBase search text against name, plate and CPF. Deleting goes through
 * ListaBaseExcluiSelecionado, which checks the registered exclusion rules, asks for confirmation,
 * and only then deletes and saves through the ListaBase context.
 */
namespace Titanium.Cadastro.Transportadores
{
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Data;

    public class ListaTransportadores : System.Windows.Controls.UserControl, Titanium.Controles.ILista
    {
        private const string Titulo = "Transportadores/Freteiros";

        public System.Collections.Generic.IEnumerable<object> Colecao
        {
            get
            {
                // The query is rebuilt on every read of the property, so each call sees the
                // context's current rows sorted by nome_transportador.
                var ordenados = this.Contexto.geral_transportador.OrderBy(p => p.nome_transportador);

                // With no filter, the sorted rows are materialized into a list. With a filter, the
                // result is a lazy LINQ sequence that is evaluated only when enumerated.
                if (this.Filtro == null)
                {
                    return ordenados.ToList<object>();
                }

                return ordenados.AsEnumerable<object>().Where(this.Filtro);
            }
        }

        public Titanium.Controles.ListaBase ListaBaseTela { get; private set; }

        public TitaniumEntidades Contexto;

        public System.Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_TransportadoresTL; }
        }

        /// <summary>
        /// Filtro has no initializer, so it is null while the constructor runs, and the collection
        /// passed to ListaBase there is the full, unfiltered list.
        /// </summary>
        public System.Func<object, bool> Filtro { get; set; }

        public ListaTransportadores(TitaniumEntidades contexto)
        {
            // A null context is replaced by a new one built from the login connection string, so
            // Contexto is never null after construction.
            this.Contexto = contexto ?? new TitaniumEntidades(Login.ConexaoStringTitanium);

            var cols = new System.Collections.Generic.List<DataGridColumn>
            {
                new Titanium.Utilitarios.ColunaTexto("Nome do Transportador", new Binding("nome_transportador"),
                    0.35, Titanium.Utilitarios.AlinhamentoColuna.ESQUERDA),

                new Titanium.Utilitarios.ColunaTexto(
                    "CPF",
                    new Binding("nume_cpf")
                    {
                        Converter = new Titanium.Utilitarios.ConversorCpf()
                    }, 0.15, Titanium.Utilitarios.AlinhamentoColuna.ESQUERDA),

                new Titanium.Utilitarios.ColunaTexto("Placa", new Binding("plac_veiculo"), 0.15,
                    Titanium.Utilitarios.AlinhamentoColuna.ESQUERDA),

                new Titanium.Utilitarios.ColunaTexto("Caminhão", new Binding("mode_veiculo"), 0.3,
                    Titanium.Utilitarios.AlinhamentoColuna.ESQUERDA),

                new Titanium.Utilitarios.ColunaTexto("Telefone Primário", new Binding("fone_primario"), 0.2,
                    Titanium.Utilitarios.AlinhamentoColuna.ESQUERDA),

                new Titanium.Utilitarios.ColunaTexto("Telefone Secundario", new Binding("fone_secundario"), 0.2,
                    Titanium.Utilitarios.AlinhamentoColuna.ESQUERDA),

                new Titanium.Utilitarios.ColunaTexto("Telefone Celular", new Binding("fone_celular"), 0.2,
                    Titanium.Utilitarios.AlinhamentoColuna.ESQUERDA)
            };

            // cria o objeto da lista base
            this.ListaBaseTela = new Titanium.Controles.ListaBase(Titulo, this.Contexto, this.Colecao, cols)
            {
                TipoTelaDetalhe = typeof(Titanium.Cadastro.Transportadores.DetalheTransportadores),
                TipoJanelaRelatorio = typeof(Titanium.Cadastro.Transportadores.Relatorios.RelatorioWindow)
            };

            // define os parâmetros de pesquisa válidos
            this.ListaBaseTela.AdicionaParametroPesquisa("Nme Transportador", "nome_transportador", "D");
            this.ListaBaseTela.AdicionaParametroPesquisa("Placa Veículo", "plac_veiculo", null);

            // indica o método que modificará a coleção em caso de uma exclusão de item
            this.ListaBaseTela.ExcluiSelecionado += this.ListaBaseExcluiSelecionado;

            // adiciona o ListaBase à lista
            this.AddChild(this.ListaBaseTela);
        }

        /// <summary>
        /// Runs when ListaBase raises ExcluiSelecionado. The selected item is cast to
        /// geral_transportador for both the rule check and the delete, so the selection must be of
        /// that type.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, System.EventArgs e)
        {
            // checa se pode excluir através do método static SolicitarExclusao
            var msg = Utilitarios.GerenciadorExclusao.
                SolicitarExclusao((Titanium.geral_transportador)this.ListaBaseTela.ItemSelecionado);

            // SolicitarExclusao returns an empty string when every rule allows the delete. Any
            // other text is the reason the delete is blocked, and it is shown to the user
            // unchanged.
            if (msg != "")
            {
                // não pode, exibe o erro em  vermelho
                Controles.MensagemAlerta.Exibe(msg, Controles.CorFundo.VERMELHO);
                return;
            }

            // exibe a confirmação de exclusão e só continua se o usuário confirmar
            if (!Controles.MensagemAlerta.ConfirmaExclusao("o item selecionado"))
            {
                return;
            }

            // faz a remoção do contexto principal e salva
            ((TitaniumEntidades)this.ListaBaseTela.Contexto).geral_transportador.DeleteObject((geral_transportador)this.ListaBaseTela.ItemSelecionado);
            // SaveChanges runs on the same context the object was deleted from, so the removal is
            // written at once, and the success message appears only if saving does not throw.
            this.ListaBaseTela.Contexto.SaveChanges();

            // exibe a mensagem de exclusão
            Controles.MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso", Controles.CorFundo.ROXO);
        }

        public bool AplicaPesquisa(object o)
        {
            if (string.IsNullOrEmpty(this.ListaBaseTela.TextoPesquisa))
            {
                return true;
            }

            var pesquisa = Titanium.Utilitarios.TrataString.RemoveAcentos(this.ListaBaseTela.TextoPesquisa);

            // A null or empty search text accepts every record. Otherwise the three fields are
            // joined with underscores, both that string and the search text pass through
            // RemoveAcentos, and an ordinal, case-sensitive Contains decides the match; for
            // example, the search "ABC" matches a record whose plate is "ABC1234".
            var transportador = o as geral_transportador;

            // verifica se as propriedades a serem usadas na pesquisa contém o texto. caso contrário, retorna false.
            return (Titanium.Utilitarios.TrataString.RemoveAcentos(transportador.nome_transportador + "_" + transportador.plac_veiculo + "_" + transportador.nume_cpf).Contains(pesquisa));
        }
    }
}
