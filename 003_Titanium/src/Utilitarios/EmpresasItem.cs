/*
 * Lists every company as a combo-box item keyed by its numeric code, with a label that combines
 * the trade name and the legal name.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class EmpresasItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public EmpresasItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var empresas = entidade.sistema_empresa.AsNoTracking().ToList();
                foreach (var item in empresas)
                {
                    // The code prefix is dropped only when the table holds a single company whose
                    // code is 1. For example, code 2 "Alfa" with legal name "Alfa Ltda" reads
                    // "2-Alfa / Alfa Ltda", while a lone code-1 company with equal names reads
                    // just "Alfa".
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = item.codi_empresa,
                        texto = (empresas.Count > 1 || item.codi_empresa != 1 ? item.codi_empresa.ToString() + "-" : "")
                            + item.nome_fantasia
                            + (item.nome_fantasia == item.nome_razao_social ? "" : " / " + item.nome_razao_social)
                    });
                }
            }
        }
    }
}
