using System.Linq;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.ContaOperacional
{
  /// <summary>
  /// Classe pertence ao módulo Cadastro.ContaOperacional;
  /// 
  /// INICIALIZAÇÃO: crie uma instância no construtor do módulo para o GerenciadorExclusao carregar as regras;
  /// 
  /// MOTIVO DESSE RECURSO: Validar exclusões para o mesmo os registros não sejam excluídos caso exista referência em outro módulo
  /// Cada entidade armazenada no banco tem suas próprias regras que devem estar na mesma pasta do módulo.  
  /// Se as regras envolvem outro(s) módulos elas também ficarão na mesma pasta do módulo ao qual pertence. 
  /// Cada regra é um método tipo Func<object,string> que criam uma lista do tipo 
  /// GerenciadorExclusao.RegrasExclusao.Add( new Func<object,string>;
  /// </summary>
  public class RegraExclusao : RegraExclusaoCreator
  {
    /// <summary>
    /// Registra as regras de Exclusão
    /// </summary>
    public RegraExclusao()
    {
      // Each new instance adds this rule to the shared list again. The rule returns an empty
      // string for anything that is not a cost centre, so it ignores other entities.
      GerenciadorExclusao.RegrasExclusao.Add
      (
        (object itemAVerificar) =>
        {
          if( !(itemAVerificar is cash_centro_custo) ) { return ""; }
          cash_centro_custo centroCusto = itemAVerificar as cash_centro_custo;
          TitaniumEntidades contexto = new TitaniumEntidades( Login.ConexaoStringTitanium );
          string msg = "";
          // The loop overwrites msg on each match, so the message names the last account using
          // this cost centre as default. It stays empty when none does.
          foreach( cash_conta_operacional conta in contexto.cash_conta_operacional
           .Where( p => p.codi_centro_custo_padrao == centroCusto.codi_centro_custo ) )
          {
            msg = $"Centro de Custos usado no Cadastro da Conta Operacional {conta.nome_conta_operacional}";
          }
          return msg;
        }
      );
    }
  }
}
