using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Relacionamentos
{
    /// <summary>
    /// List of clients ('C'), suppliers ('F') or both ('T'). The type is kept in a static field
    /// because the detail grid and the report window read it instead of receiving it.
    /// </summary>
    public class ListaRelacionamentos : UserControl, ILista
    {
        /// <summary>
        /// Set by every constructor, so it holds the type of the most recently opened list,
        /// including search popups opened from other screens.
        /// </summary>
        public static char FiltroRelacionamentoTipo;

        public TitaniumEntidades Contexto;

        /// <summary>
        /// This list's own type; the static one may change while the list stays open.
        /// </summary>
        private readonly string tipoRelacionamento;

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_RelacionamentosTL;
        public ListaBase ListaBaseTela { get; private set; }
        public IEnumerable<object> Colecao
        {
            get
            {
                // 'T' lists every record; otherwise the type must contain the letter, so a "CF"
                // record appears both as client and as supplier.
                var query = Contexto.geral_relacionamento.Where(p => tipoRelacionamento == "T" || p.tipo_relacionamento.Contains(tipoRelacionamento)).OrderBy(p => p.nome_razao_social);
                return Filtro == null ? query.ToList() : query.Where(Filtro);
            }
        }
        public Func<object, bool> Filtro { get; set; }

        public ListaRelacionamentos(char tipo)
        {
            FiltroRelacionamentoTipo = tipo;
            tipoRelacionamento = tipo.ToString();
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            var titulo = tipo == 'F' ? "Fornecedores" : (tipo == 'C' ? "Clientes" : "Relacionamentos");
            var colunas = new List<DataGridColumn>
                              {
                                  new ColunaTexto("Código", new Binding("nume_codigo_reduzido"), 0.08, AlinhamentoColuna.DIREITA),
                                  new ColunaTexto("Nome / Razão Social", new Binding("nome_razao_social"), 0.4, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Nome de Fantasia", new Binding("nome_fantasia"), 0.3, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Telefone", new Binding("fone_primario"), 0.15, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Celular", new Binding("fone_celular"), 0.15, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Município", new Binding("sistema_municipio.nome_municipio"), 0.2, AlinhamentoColuna.ESQUERDA),
                              };

            ListaBaseTela = new ListaBase(titulo, Contexto, Colecao, colunas)
                                {
                                    TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindow),
                                    TipoTelaDetalhe = typeof(DetalheRelacionamentos)
                                };

            // The order sets the indexes AplicaPesquisa switches on.
            ListaBaseTela.AdicionaParametroPesquisa("Nome / Razão Social", "nome_razao_social");
            ListaBaseTela.AdicionaParametroPesquisa("Nome de Fantasia", "nome_fantasia");
            ListaBaseTela.AdicionaParametroPesquisa("Código", "nume_codigo_reduzido");
            ListaBaseTela.AdicionaParametroPesquisa("CPF / CNPJ");
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // Any text from the registered rules is the refusal reason; the user is not asked.
            var mensagem = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
            if (mensagem != "")
            {
                MensagemAlerta.Exibe(mensagem, CorFundo.VERMELHO);
                return;
            }
            if (!MensagemAlerta.ConfirmaExclusao("o item selecionado ")) return;

            (ListaBaseTela.Contexto as TitaniumEntidades).geral_relacionamento.DeleteObject((geral_relacionamento)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso", CorFundo.ROXO);
        }

        /// <summary>
        /// Names ignore accents and case, the code must match exactly and CPF/CNPJ are compared by
        /// their digits.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            var textoPesquisa = ListaBaseTela.TextoPesquisa.RemoveAcentos().Trim().ToUpper();
            if (string.IsNullOrWhiteSpace(textoPesquisa)) return true;
            var relacionamento = (geral_relacionamento)o;

            switch (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex)
            {
                case 1:
                    return (relacionamento.nome_fantasia ?? "").RemoveAcentos().ToUpper().Contains(textoPesquisa);
                case 2:
                    return relacionamento.nume_codigo_reduzido.ToString() == textoPesquisa;
                case 3:
                    var documento = textoPesquisa.RemoveNaoNumeros();
                    return documento != "" && ((relacionamento.nume_cpf ?? "") + "_" + relacionamento.nume_cnpj).RemoveNaoNumeros().Contains(documento);
                default:
                    return (relacionamento.nome_razao_social ?? "").RemoveAcentos().ToUpper().Contains(textoPesquisa);
            }
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
