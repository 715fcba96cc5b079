/*
 * Constructing the class registers a deletion rule that blocks removing a cost centre while any
 * department/sector still refers to it. Any other item type gets an empty message, which lets the
 * deletion go ahead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Titanium.Utilitarios;
using Microsoft.Win32;

namespace Titanium.Cadastro.DepartamentoSetor
{
    public class RegraExclusao : RegraExclusaoCreator
    {
        public RegraExclusao()
        {
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is cash_centro_custo)) return "";
                var centroDeCustos = (cash_centro_custo)itemAVerificar;
                String mensagem = "";
                // Reads through a fresh context on the stored connection string and appends one
                // text per linked record. When no record is linked, the message stays empty.
                foreach (var departamentoSetor in (new TitaniumEntidades(Login.ConexaoStringTitanium)).geral_departamento_setor.Where(p => p.codi_centro_custo == centroDeCustos.codi_centro_custo))
                {
                    mensagem += "Centro de Custos vinculado ao Departamento/Setor de Funcionários " + departamentoSetor.nome_departamento_setor;
                }
                return mensagem;
            });
        }
    }
}
