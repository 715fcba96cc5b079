/*
 * Shows operational accounts, ordered by extended code, in a ListaBase grid with five columns,
 * three search parameters, a report window and the detail screen DetalheContaOperacional. The
 * constructor sets Filtro before reading Colecao, builds the ListaBase over its own context, and
 * hooks row loading to AplicaCorDeFundo and delete requests to ListaBaseExcluiSelecionado.
 * Deletion runs hierarchy checks, then the rules in GerenciadorExclusao, then a user confirmation,
 * before removing the account and saving. AplicaPesquisa is a predicate that matches the search
 * box text against an account by the selected parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Titanium.Cadastro.ContaOperacional.Relatorios;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.ContaOperacional
{
  public class ListaContaOperacional : UserControl, ILista
  {
    #region Métodos e Eventos

    public Enum PermissaoTela { get { return Permissoes.Titanium_Cadastro_ContaOperacionalTL; } }
    #endregion

    #region Construtor

    const string Titulo = "Plano de Contas Operacionais";

    public TitaniumEntidades Contexto;
    public ListaBase ListaBaseTela { get; private set; }
    public IEnumerable<object> Colecao
    {
      get
      {
        // Re-queried on every read; without a filter the result is materialized into a list, with
        // one the Where runs in memory and stays deferred until enumerated.
        IEnumerable<cash_conta_operacional> colecao = Contexto.cash_conta_operacional.OrderBy( p => p.nume_codigo_extendido );
        if( Filtro == null ) { return colecao.ToList(); }
        else { return colecao.Where( Filtro ); }
      }
    }
    public Func<object, bool> Filtro { get; set; }


    /// <summary>
    /// construtor que inicializa as variáveis necessárias para o funcionamento da tela.
    /// </summary>
    public ListaContaOperacional( Func<object, bool> filtro = null )
    {
      // Set before ListaBase is built, because Colecao is read and filtered when passed to it
      // below.
      Filtro = filtro;
      Contexto = new TitaniumEntidades( Login.ConexaoStringTitanium );


      //inicializa as colunas da lista de acordo com as configuradas no banco de dados
      List<DataGridColumn> ListaColuna = new List<DataGridColumn> {
        new ColunaTexto("Classificação",  new Binding( "." ){ Converter = new ConversorCodigoExtendidoContaOperacional() }, 0.08, AlinhamentoColuna.ESQUERDA),
        new ColunaTexto("Reduzido", new Binding("nume_codigo_reduzido"), 0.03, AlinhamentoColuna.DIREITA),
        new ColunaTexto("Nome da Conta", new Binding( "."){ Converter = new ConversorTabulacaoNomeContaOperacional() }, 0.6, AlinhamentoColuna.ESQUERDA),
        new ColunaComposta( "Natureza", "tipo_natureza_conta", 0.08, AlinhamentoColuna.CENTRO)
        {
          BindingTexto = new Binding("tipo_natureza_conta"){ Converter = new ConversorNaturezaContaOperacionalNome() },
          BindingFundo = new Binding("tipo_natureza_conta"){ Converter = new ConversorNaturezaContaOperacionalCor() }
        },
        new ColunaTexto("Fixa/Var", new Binding("."){ Converter = new ConversorFixaVariavelContaOperacional() }, 0.04, AlinhamentoColuna.ESQUERDA)
      };

      ListaBaseTela = new ListaBase( Titulo, Contexto, Colecao, ListaColuna)
      {
        TipoJanelaRelatorio = typeof( RelatorioWindowAsync ),
        TipoTelaDetalhe = typeof( DetalheContaOperacional )
      };

      //acrescenta as opções do parâmetro de pesquisa
      ListaBaseTela.AdicionaParametroPesquisa( "Classificação", "nume_codigo_extendido", "A" );
      ListaBaseTela.AdicionaParametroPesquisa( "Nome da Conta", "nome_conta_operacional" );
      ListaBaseTela.AdicionaParametroPesquisa( "Código Reduzido", "nume_codigo_reduzido" );

      ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
      ListaBaseTela.GridPesquisa.LoadingRow += AplicaCorDeFundo;

      AddChild( ListaBaseTela );
    }

    private void AplicaCorDeFundo( object sender, DataGridRowEventArgs e )
    {
      if( e.Row == null ) { return; }
      cash_conta_operacional conta = e.Row.DataContext as cash_conta_operacional;
      if( conta == null ) { return; }
      e.Row.Background = conta.nume_nivel_quarto == 0 ? Brushes.White : Brushes.Wheat;
    }


    #endregion

    #region Variaveis


    #endregion

    #region Metodos e Eventos 

    private void ListaBaseExcluiSelecionado( object sender, EventArgs e )
    {
      cash_conta_operacional contaSelecionada = (cash_conta_operacional)ListaBaseTela.ItemSelecionado;
      if( contaSelecionada == null )
      {
        MensagemAlerta.Exibe( $"{ Login.UsuarioRegistrado.nome_usuario }, selecione a Conta que deseja excluir", CorFundo.AMARELO );
        return;
      }
      // The hierarchy checks apply only to group accounts (fourth level 0) with a first level set;
      // any other account goes straight to the registered exclusion rules.
      if( contaSelecionada.nume_nivel_quarto == 0 && !contaSelecionada.nume_nivel_primeiro.EstaNuloOuZero() )
      {
        if( contaSelecionada.nume_nivel_segundo.EstaNuloOuZero() &&
         contaSelecionada.nume_nivel_terceiro.EstaNuloOuZero() &&
        contaSelecionada.nume_nivel_quarto == 0 )
        {
          MensagemAlerta.Exibe( $"{ Login.UsuarioRegistrado.nome_usuario }, não é possível inativar grupos de primeiro nível.", CorFundo.CINZA );
          return;
        }
        if( contaSelecionada.nume_nivel_terceiro.EstaNuloOuZero() &&
           contaSelecionada.nume_nivel_quarto == 0 &&
           Contexto.cash_conta_operacional.ToList().Exists( p =>
             p.nume_nivel_primeiro == contaSelecionada.nume_nivel_primeiro &&
             p.nume_nivel_segundo == contaSelecionada.nume_nivel_segundo &&
             !p.nume_nivel_terceiro.EstaNuloOuZero() ) )
        {
          MensagemAlerta.Exibe( $"{ Login.UsuarioRegistrado.nome_usuario }, não é possível inativar grupos que possuem contas/subgrupos. Inative primeiramente todas as suas contas e subgrupos e posteriormente efetue sua inativação.", CorFundo.CINZA );
          return;
        }
        if(contaSelecionada.nume_nivel_quarto == 0 )
        {
          cash_conta_operacional contaExiste = Contexto.cash_conta_operacional.FirstOrDefault( p => p.nume_nivel_primeiro == contaSelecionada.nume_nivel_primeiro && p.nume_nivel_segundo == contaSelecionada.nume_nivel_segundo && p.nume_nivel_terceiro == contaSelecionada.nume_nivel_terceiro && p.nume_nivel_quarto != 0 );
          if( contaExiste != null )
          {
            MensagemAlerta.Exibe( $"{ Login.UsuarioRegistrado.nome_usuario }, antes é necessário excluir a conta de Nível inferior\n{contaExiste.nume_codigo_extendido}-{contaExiste.nome_conta_operacional}", CorFundo.CINZA );
            return;
          }
        }
      }

      // An empty string means no registered rule objected; any text returned lists the reasons and
      // stops the deletion.
      string mensagens = Titanium.Utilitarios.GerenciadorExclusao.SolicitarExclusao( contaSelecionada );
      if( mensagens != "" )
      {
        MensagemAlerta.Exibe( mensagens, CorFundo.VERMELHO );
        return;
      }
      if( !MensagemAlerta.ConfirmaExclusao( "a Conta selecionada " ) ) { return; }

      // sucesso, exclui...
      (ListaBaseTela.Contexto as TitaniumEntidades).cash_conta_operacional.DeleteObject( (cash_conta_operacional)ListaBaseTela.ItemSelecionado );
      // The item removed is re-read from ItemSelecionado; SaveChanges commits it before the
      // success message.
      ListaBaseTela.Contexto.SaveChanges();
      MensagemAlerta.Exibe( $"{ Login.UsuarioRegistrado.nome_usuario }, Conta excluída com sucesso", CorFundo.ROXO );
    }

    /// <summary>
    /// Aplica o parâmetro selecionado no combo box de pesquisa
    /// </summary>
    /// <param name="o">um objeto do banco da classe definida como tipo da lista</param>
    /// <returns>true se o objeto atender ao critério de pesquisa escolhido, caso contrário retorna false</returns>
    public bool AplicaPesquisa( object o )
    {
      if( string.IsNullOrEmpty( ListaBaseTela.TextoPesquisa ) ) { return true; }
      string criterio = ListaBaseTela.TextoPesquisa.RemoveAcentos();
      cash_conta_operacional conta = o as cash_conta_operacional;
      string nome = (conta.nome_conta_operacional ?? "").RemoveAcentos().ToUpper();

      bool Ativo = false;
      // Indexes follow the order the search parameters were added in the constructor: 0
      // classification, 1 name, 2 reduced code.
      switch( ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex )
      {
        case 0: // Classificação
          Ativo = conta.nume_codigo_extendido.StartsWith( criterio );
          break;
        case 1: // Nome da Conta
          // In name mode the reduced code is appended, so an account named CAIXA with code 15
          // becomes CAIXA_15 and is also found by searching 15.
          nome += "_" + conta.nume_codigo_reduzido;
          break;
        case 2: // Código Reduzido
          // Matches only when the whole reduced code equals the text.
          Ativo = $"{conta.nume_codigo_reduzido}" == criterio;
          break;
      }
      // The name test runs in every mode, so a classification or code search also keeps accounts
      // whose name contains the text.
      return Ativo || nome.Contains( criterio );
    }
    #endregion
  }
}
