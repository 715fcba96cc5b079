using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;
using System;

namespace Titanium.Utilitarios
{
    public class RepresentantesTodosItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public RepresentantesTodosItem()
        {
            this.ListaItens = new List<ItemCaixaCombinacao>();

            // Inserted before the query so that it stays at index 0 whatever the query returns,
            // including no rows.
            ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, "TODOS"));

            using (TitaniumEntidades entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The type filter keeps rows whose code is a substring of "AR", such as "A" or
                // "R". It is part of the IQueryable, so it runs in the database together with the
                // ordering.
                foreach (geral_vendedor_representante item in entidade.geral_vendedor_representante
                                                                    .AsNoTracking()
                                                                    .Where(p => "AR".Contains(p.tipo_vendedor_representante))
                                                                    .OrderBy(p => p.nome_razao_social)
                                                                    .ToList())
                {
                    string descricao = item.nome_razao_social;

                    // For example, legal name "Beta Com", trade name "Beta" and registration "123"
                    // give "Beta Com / Beta 123". A trade name equal to the legal name is left
                    // out.
                    if (!string.IsNullOrWhiteSpace(item.nome_fantasia) &&
                        item.nome_razao_social != item.nome_fantasia)
                    {
                        descricao += " / " + item.nome_fantasia;
                    }

                    if (!string.IsNullOrWhiteSpace(item.nume_ie))
                    {
                        descricao += " " + item.nume_ie;
                    }

                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_vendedor_representante, texto = descricao });
                }
            }
        }
    }
}
