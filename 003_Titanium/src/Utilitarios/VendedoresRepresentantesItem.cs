/*
 * Lists all salespeople and representatives, sorted by legal name and keyed by numeric code,
 * optionally filtered and with an optional caption first. Rows are loaded in full, filtered in
 * memory and labelled by MontarTexto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class VendedoresRepresentantesItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        public VendedoresRepresentantesItem() :
            this(null, null)
        { }

        public VendedoresRepresentantesItem(Func<geral_vendedor_representante, bool> filtro, string primeiroItem)
        {
            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var itens = entidade.geral_vendedor_representante.AsNoTracking().ToList();

                // A null filter accepts every row, and the parameterless constructor depends on
                // this.
                filtro ??= _ => true;

                ListaItens = itens.Where(filtro)
                                  .OrderBy(p => p.nome_razao_social)
                                  .Select(k => new ItemCaixaCombinacao
                                  {
                                      chaveNumerica = k.codi_vendedor_representante,
                                      texto = MontarTexto(k.nome_razao_social, k.nome_fantasia, k.nume_ie)
                                  })
                                  .ToList();

                //*** Adicionando o primeiro choice
                if (!string.IsNullOrEmpty(primeiroItem) && ListaItens.Count > 0)
                {
                    // The caption is added only when at least one row remains after filtering.
                    ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
                }
            }
        }

        /// <summary>
        /// Starts from the legal name. It appends " / " and the trade name when the trade name is
        /// non-blank and different, then a space and the registration when that is non-blank. For
        /// example, "Beta Com", "Beta" and "123" give "Beta Com / Beta 123".
        /// </summary>
        private static string MontarTexto(string razao, string fantasia, string ie)
        {
            string texto = razao;

            if (!string.IsNullOrWhiteSpace(fantasia) && razao != fantasia)
            {
                texto += " / " + fantasia;
            }

            if (!string.IsNullOrWhiteSpace(ie))
            {
                texto += " " + ie;
            }

            return texto;
        }

    }
}
