using System;
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class VendedoresTodosItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        /// <summary>
        /// This filter runs in memory over the loaded rows, so string.Contains needs a non-null
        /// type code. Matching codes are substrings of "AV", such as "A" or "V".
        /// </summary>
        public VendedoresTodosItem() :
            this(p => "AV".Contains(p.tipo_vendedor_representante), "TODOS") { }

        public VendedoresTodosItem(Func<geral_vendedor_representante, bool> filtro, string primeiroItem)
        {
            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var itens = entidade.geral_vendedor_representante.AsNoTracking().ToList();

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
                    ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
                }
            }
        }

        /// <summary>
        /// The label is the legal name, then " / " and the trade name if that is non-blank and
        /// different, then a space and the registration if that is non-blank. A null trade name
        /// just skips its part.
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
