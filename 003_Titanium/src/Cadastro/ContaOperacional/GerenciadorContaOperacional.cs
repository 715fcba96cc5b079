using System.Collections.Generic;
using System.Linq;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.ContaOperacional
{
  /// <summary>
  /// Classe que obtém a conta pai de uma conta operacional
  /// </summary>
  public class GerenciadorContaOperacional
  {
    #region Variaveis
    private List<cash_conta_operacional> Contas;
    #endregion

    #region Construtor

    /// <summary>
    /// Construtor que popula a coleção com as contas da base
    /// </summary>
    public GerenciadorContaOperacional()
    {
      // The list is filled before the context is disposed, so this instance works on a snapshot
      // and misses later changes in the database.
      using( TitaniumEntidades contexto = new TitaniumEntidades( Login.ConexaoStringTitanium ) )
      {
        Contas = contexto.cash_conta_operacional.ToList();
      }
    }
    #endregion    

    /// <summary>
    /// Retorna a conta pai para que os níveis do pai possam ser atribuidos a conta filho.
    /// A conta pai é obrigatória para validar se a conta filho pode ser cadastrada, já que
    /// filhos da mesma família devem ter todos Analítico ou todos Sintético, ou seja, seu quarto
    /// nivel deve ser todo 0(Sintético) ou diferente de 0(Analítico).
    /// </summary>
    /// <param name="conta">uma conta da classificação cujo pai será retornado.</param>
    /// <returns>retorna a Conta Operacional da classificação pai, que será utilizado pelo método que calcula o próximo
    /// número de classificação na sua determinada classe</returns>
    public cash_conta_operacional ObterPai( cash_conta_operacional conta, short nivel )
    {
      cash_conta_operacional contaPai = new cash_conta_operacional();
      switch( nivel )
      {
        case 1:
          contaPai = Contas.FirstOrDefault( p => p.nume_nivel_primeiro == conta.nume_nivel_primeiro &&
                                                    p.nume_nivel_segundo.EstaNuloOuZero() );
          if( contaPai == null )
          {
            // When no parent is stored, a copy of the given account's levels is returned with the
            // placeholder name and the level below the parent cleared. The caller's object is kept.
            contaPai = CopiarNiveis( conta );
            contaPai.nome_conta_operacional = "Conta Sintética NÃO CADASTRADA";
            contaPai.nume_nivel_segundo = 0;
          }
          break;

        case 2:
          contaPai = Contas.FirstOrDefault( p => p.nume_nivel_primeiro == conta.nume_nivel_primeiro &&
                                                    p.nume_nivel_segundo == conta.nume_nivel_segundo &&
                                                    p.nume_nivel_terceiro.EstaNuloOuZero() );
          if( contaPai == null )
          {
            contaPai = CopiarNiveis( conta );
            contaPai.nome_conta_operacional = "Conta Sintética NÃO CADASTRADA";
            contaPai.nume_nivel_terceiro = 0;
          }
          break;

        case 3:
          contaPai = Contas.FirstOrDefault( p => p.nume_nivel_primeiro == conta.nume_nivel_primeiro &&
                                                    p.nume_nivel_segundo == conta.nume_nivel_segundo &&
                                                    p.nume_nivel_terceiro == conta.nume_nivel_terceiro &&
                                                    p.nume_nivel_quarto == 0 );
          if( contaPai == null )
          {
            contaPai = CopiarNiveis( conta );
            contaPai.nome_conta_operacional = "Conta Sintética NÃO CADASTRADA";
            contaPai.nume_nivel_quarto = 0;
          }
          break;
      }
      return contaPai;
    }

    private static cash_conta_operacional CopiarNiveis( cash_conta_operacional conta )
    {
      return new cash_conta_operacional
      {
        nume_nivel_primeiro = conta.nume_nivel_primeiro,
        nume_nivel_segundo = conta.nume_nivel_segundo,
        nume_nivel_terceiro = conta.nume_nivel_terceiro,
        nume_nivel_quarto = conta.nume_nivel_quarto
      };
    }
  }
}
