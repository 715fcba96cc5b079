/*
 * Shows the employee list inside a generic list frame and wires up its behaviour. The constructor
 * builds the grid columns and creates the frame with the context, the employee collection, the
 * detail screen type and a filter window. It then hooks up row colouring, deletion and the filter
 * window's confirmation. Filtering runs through static status and cost centre values on
 * SelecaoFiltroFuncionario: Colecao reads them in its query and exibeFiltrosAtivos shows them in
 * the filter titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Funcionarios
{
    /// <summary>
    /// Lista de funcionários.
    /// </summary>
	
	#pragma warning disable 1591

	public class ListaFuncionarios : UserControl, ILista
    {
        private const string Titulo = "Funcionários";

        /// <summary>
        /// True unless the logged company's parameter is "S". When true, Colecao returns only
        /// employees whose company code equals the logged company's code.
        /// </summary>
        private readonly bool separaPorEmpresa = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S";

        public TitaniumEntidades Contexto;

        public Enum PermissaoTela { get { return Permissoes.Titanium_Cadastro_FuncionariosTL; } }

        /// <summary>
        /// Static, so it is shared by every instance and set again each time a list is constructed.
        /// </summary>
        public static bool UtilizaFichaCompletaDeFuncionario;

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                var listaDeProdutosAtiva = new List<geral_funcionario>();

                // Filtro stays null until the filter window has been confirmed, and until then the
                // status is forced to "T" so every status is listed.
                if (Filtro == null)
                {
                    SelecaoFiltroFuncionario.StatusAtual = "T";
                }
                
                // Status "N" keeps everything except "D" (so "F" passes and "D" does not), "T"
                // keeps all, and any other value must match exactly. A cost centre of 0 means no
                // restriction; otherwise the employee's department must point to that cost centre.
                // Results come ordered by name.
                var lista1 =
                    from p in Contexto.geral_funcionario
                    where
                        (!separaPorEmpresa || p.codi_empresa == Login.EmpresaRegistrada.codi_empresa) &&
                        ((SelecaoFiltroFuncionario.StatusAtual == "N" && p.stat_funcionario != "D") ||
                         (SelecaoFiltroFuncionario.StatusAtual == "T") ||
                         (p.stat_funcionario == SelecaoFiltroFuncionario.StatusAtual)) &&
                        ((SelecaoFiltroFuncionario.CentroDeCustosAtual == 0) || (SelecaoFiltroFuncionario.CentroDeCustosAtual == (short)p.geral_departamento_setor.codi_centro_custo))
                    orderby p.nome_funcionario
                    select p;

                listaDeProdutosAtiva.AddRange(lista1);

                return listaDeProdutosAtiva;
            }
        }
        
        public Func<object, bool> Filtro { get; set; }

        public ListaFuncionarios()
        {
            UtilizaFichaCompletaDeFuncionario = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada,Parametros.E_UTILIZA_CADASTRO_COMPLETO_DE_FUNCIONARIO_SN) == "S";

            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            var colunass = new List<DataGridColumn>
                        {
                            new ColunaTexto("Código", new Binding("codi_funcionario"), 0.1, AlinhamentoColuna.DIREITA),
		                    new ColunaTexto("Nome do Funcionário", new Binding("nome_funcionario"), 0.4, AlinhamentoColuna.ESQUERDA),
		                    new ColunaTexto("CPF", new Binding("nume_cpf")
		                    {
		                        Converter = new ConversorCpf()
		                    }, 0.15, AlinhamentoColuna.ESQUERDA),
		                    
		                    new ColunaTexto("Cargo / Função", new Binding("geral_cargo.desc_cargo"), 0.3, AlinhamentoColuna.ESQUERDA),
		                    new ColunaTexto("Departamento/Setor", new Binding("geral_departamento_setor.nome_departamento_setor"), 0.2, AlinhamentoColuna.ESQUERDA),
		                    new ColunaTexto("Centro de Custos", new Binding("geral_departamento_setor.cash_centro_custo.nome_centro_custo"), 0.2, AlinhamentoColuna.ESQUERDA),
		                    new ColunaTexto(" Admissão ", new Binding("data_admissao")
		                    {
		                        StringFormat = "{0:d}",
		                        Converter = new ConversorDataNulo()
		                    }, 0.15, AlinhamentoColuna.ESQUERDA),
		                    new ColunaTexto("Data Saída", new Binding("data_saida")
		                    {
		                        StringFormat = "{0:d}",
		                        Converter = new ConversorDataNulo()
		                    }, 0.15, AlinhamentoColuna.ESQUERDA),
                            new ColunaTexto("Status", new Binding("stat_funcionario")
                            {
                                Converter = new ConversorStatusFuncionario()
                            }, 0.15, AlinhamentoColuna.ESQUERDA),
		                    new ColunaTexto("Rfid", new Binding("nume_rfid_funcionario"), 0.2, AlinhamentoColuna.ESQUERDA)
		                 };

            // Without the complete employee record the CPF column is dropped. Index 2 depends on
            // the column order above, so adding a column before CPF would change which column is
            // removed.
            if (!UtilizaFichaCompletaDeFuncionario)
            {
                colunass.RemoveAt(2);
            }

            // Colecao is read here as a constructor argument, before the filter window exists and
            // while Filtro is still null.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunass)
                                {
                                    TipoTelaDetalhe = typeof (DetalheFuncionarios),
                                    TipoJanelaRelatorio = typeof (Relatorios.RelatorioWindow),
                                    JanelaPesquisaComposta = new SelecaoFiltroFuncionario(Contexto)
                                };

            ListaBaseTela.AbrePrimeiroJanelaPesquisaComposta = true;
            // On confirmation the window's filter is copied, which makes Filtro non-null and ends
            // the forced "T" status. The list is then refreshed and the titles are rewritten from
            // the new static values.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (b, c) =>
                                                                       {
                                                                           Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                                                                           ListaBaseTela.AtualizaLista(false);
                                                                           exibeFiltrosAtivos();
                                                                       };

            ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
            {
                if (args == null) return;
                var geral_funcionario = args.Row.DataContext as geral_funcionario;
                if (geral_funcionario != null)
                {
                    // The colour is first reset to black because grid rows can be reused for other
                    // items. Statuses "D", "F", "V", "S" and "E" each get their own colour, and
                    // any other status stays black.
                    args.Row.Foreground = Brushes.Black;

                    if (geral_funcionario.stat_funcionario == "D")
                    {
                        args.Row.Foreground = Brushes.DarkGray;
                    }
                    else if (geral_funcionario.stat_funcionario == "F")
                    {
                        args.Row.Foreground = Brushes.Blue;
                    }
                    else if (geral_funcionario.stat_funcionario == "V")
                    {
                        args.Row.Foreground = Brushes.Orange;
                    }
                    else if (geral_funcionario.stat_funcionario == "S")
                    {
                        args.Row.Foreground = Brushes.BurlyWood;
                    }
                    else if (geral_funcionario.stat_funcionario == "E")
                    {
                        args.Row.Foreground = Brushes.LawnGreen;
                    }
                } 

            };
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            // Four filter titles: a label and a green value slot for status, then the same for
            // cost centre. exibeFiltrosAtivos writes into titles 1 and 3.
            ListaBaseTela.AdicionaNovoTituloFiltro("Status");
            ListaBaseTela.AdicionaNovoTituloFiltro("", fundo: Brushes.Green);
            ListaBaseTela.AdicionaNovoTituloFiltro("Centro de Custos");
            ListaBaseTela.AdicionaNovoTituloFiltro("", fundo: Brushes.Green);

            AddChild(ListaBaseTela);

            exibeFiltrosAtivos();
        }
        public void exibeFiltrosAtivos()
        {
            // The status text comes from the same converter as the Status column. "T" is shown
            // grey as no filter; anything else is shown green.
            ListaBaseTela.ObterTituloFiltro(1).Content = new ConversorStatusFuncionario().Convert(SelecaoFiltroFuncionario.StatusAtual, null, null, null);
            ListaBaseTela.ObterTituloFiltro(1).Foreground = SelecaoFiltroFuncionario.StatusAtual == "T" ? Brushes.DarkGray : Brushes.Green;

            ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroFuncionario.CentroDeCustosAtual == 0 ? "TODOS" : this.Contexto.cash_centro_custo.First(p => p.codi_centro_custo == (int)SelecaoFiltroFuncionario.CentroDeCustosAtual).nome_centro_custo;
            ListaBaseTela.ObterTituloFiltro(3).Foreground = SelecaoFiltroFuncionario.CentroDeCustosAtual == 0 ? Brushes.DarkGray : Brushes.Green;
        }

        /// <summary>
        /// Any non-empty message from the registered deletion rules blocks the deletion with a red
        /// alert. Otherwise the user confirms, the entity is deleted and saved through the frame's
        /// context, and a grey message names the logged user.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            string retornoValidaExclusao = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            if (retornoValidaExclusao != "")
            {
                MensagemAlerta.Exibe(retornoValidaExclusao, CorFundo.VERMELHO);

                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("o Funcionário selecionado ")) return;

            (ListaBaseTela.Contexto as TitaniumEntidades).geral_funcionario.DeleteObject((geral_funcionario)ListaBaseTela.ItemSelecionado);

            ListaBaseTela.Contexto.SaveChanges();

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Funcionário foi excluído com sucesso", CorFundo.CINZA);
        }
        public bool AplicaPesquisa(object o)
        {
            // An empty or blank search text accepts every item.
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa)) return true;

            var text = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

            var p = o as geral_funcionario;

            // Accents are removed from both the search text and the name, and the text must then
            // appear in code_name_cpf. For code 12 and name "João", searching "Joao" matches. The
            // comparison is case-sensitive.
            return (p.codi_funcionario + "_" +TrataString.RemoveAcentos(p.nome_funcionario) + "_" + p.nume_cpf).Contains(text);
        }
    }
}
