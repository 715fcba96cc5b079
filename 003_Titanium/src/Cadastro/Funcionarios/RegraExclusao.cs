/*
 * Registers three deletion rules with GerenciadorExclusao: a job title, a department/sector or an
 * operating account cannot be deleted while any employee still references it. Each rule returns an
 * empty string for other item types and when no employee matches, which lets the deletion go
 * ahead.
 */
using System.Linq;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Funcionarios
{
	#pragma warning disable 1591
	
    public class RegraExclusao : RegraExclusaoCreator
    {
		public RegraExclusao()
		{
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                // Each rule ignores items of other types by returning "", so every rule can be
                // asked about every item.
                if (!(itemAVerificar is geral_cargo)) return "";

                var cargo = itemAVerificar as geral_cargo;
                var retorno = "";

                // The query runs through a new context, so it sees stored data rather than changes
                // still pending in the caller's context. The loop overwrites the message, so it
                // names the last matching employee enumerated.
                foreach (var funcionario in new TitaniumEntidades(Login.ConexaoStringTitanium).geral_funcionario.Where(p => p.codi_cargo == cargo.codi_cargo))
                {
                    retorno = "Cargo usado no Cadastro do Funcionário nº " + funcionario.codi_funcionario;
                }

                return retorno;
            });
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is geral_departamento_setor)) return "";

                var departamentoSetor = itemAVerificar as geral_departamento_setor;
                var retorno = "";

                foreach (var funcionario in new TitaniumEntidades(Login.ConexaoStringTitanium).geral_funcionario.Where(p => p.codi_departamento_setor == departamentoSetor.codi_departamento_setor))
                {
                    retorno = "Departamento/Setor usado no Cadastro do Funcionário nº " + funcionario.codi_funcionario;
                }

                return retorno;
            });
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is cash_conta_operacional)) return "";

                var contaOperacional = itemAVerificar as cash_conta_operacional;
                var retorno = "";

                foreach (var funcionario in new TitaniumEntidades(Login.ConexaoStringTitanium).geral_funcionario.Where(p => p.codi_conta_operacional == contaOperacional.codi_conta_operacional))
                {
                    retorno = "Conta Operacional usado no Cadastro do Funcionário nº " + funcionario.codi_funcionario;
                }

                return retorno;
            });
        }
    }
}
