/*
 * Lists motorists and machine operators in a ListaBase grid showing code, name, start and end
 * dates and a note, and opens DetalheMotoristaOperadorExtracaoMadeira as the detail screen. It
 * builds its own TitaniumEntidades from the login connection string and loads rows from it ordered
 * by name. Deletion is validated by GerenciadorExclusao, confirmed by the user, then carried out
 * and saved through the context held by ListaBase.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.MotoristaOperador
{
    public class ListaMotoristaOperador : UserControl, Controles.ILista
    {
        private const string Titulo = "Motoristas de Veículos e Operadores de Máquinas";
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela { get { return Permissoes.Titanium_Cadastro_Motorista_OperadorTL; } }
        public ListaBase ListaBaseTela { get; private set; }
        public IEnumerable<object> Colecao
        {
            get
            {
                // With Filtro null the ordered query runs at once into a list; otherwise the
                // delegate filter is applied in memory, lazily. Filtro is still null when the
                // constructor reads this property, so ListaBase receives a loaded list.
                IOrderedQueryable<geral_motorista_operador> lista = Contexto.geral_motorista_operador.OrderBy(p => p.nome_motorista_operador);

                if (Filtro == null)
                    return lista.ToList();
                else
                    return lista.Where(Filtro);
            }
        }
        public Func<object, bool> Filtro { get; set; }

        public ListaMotoristaOperador()
        {
                        Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            List<DataGridColumn> colunas = new List<DataGridColumn>()
            {
                new ColunaTexto("Codigo", new Binding("codi_motorista_operador"){}, 0, AlinhamentoColuna.DIREITA),
                  new ColunaTexto("Nome Motorista/Operador",    new Binding("nome_motorista_operador"),      0.2,AlinhamentoColuna.ESQUERDA),
                  new ColunaTexto(" Início / Admissão ",    new Binding("data_inicio_atividade")                {Converter = new ConversorDataNulo()},      0,AlinhamentoColuna.CENTRO),
                  new ColunaTexto(" Final  / Saída    ",    new Binding("data_final_atividade")                 {Converter = new ConversorDataNulo()},      0,AlinhamentoColuna.CENTRO),
                  new ColunaTexto("Observação do MotoristaOperador",    new Binding("obse_motorista_operador"),      0.3,AlinhamentoColuna.ESQUERDA),


            };
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas);
            ListaBaseTela.TipoTelaDetalhe = typeof(DetalheMotoristaOperadorExtracaoMadeira);
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            this.AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            string resultadoValidacao = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
            // An empty string allows deletion; any other text is the refusal reason, shown before
            // the user is ever asked to confirm.
            if (resultadoValidacao != "")
            {
                MensagemAlerta.Exibe(resultadoValidacao, CorFundo.VERMELHO);
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("o Motorista/Operador de Tora selecionado"))
                return;

            (ListaBaseTela.Contexto as TitaniumEntidades).geral_motorista_operador.DeleteObject((geral_motorista_operador)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Ok. Motorista/Operador excluído com sucesso", CorFundo.ROXO);
        }

        public bool AplicaPesquisa(object o)
        {
            // Only the typed text is trimmed and upper-cased, while the name is compared as
            // stored, so " sil " becomes "SIL", which matches "SILVA" but not "Silva". Blank text
            // matches every row.
            string pesquisa = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
            string nome = ((geral_motorista_operador)o).nome_motorista_operador;

            return string.IsNullOrWhiteSpace(pesquisa) ||
                nome.Contains(pesquisa);
        }

        public void AbrePesquisaComposta() { }
    }
}
