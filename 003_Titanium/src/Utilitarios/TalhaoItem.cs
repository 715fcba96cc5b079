/*
 * Lists field plots as combo-box items sorted by name, optionally narrowed to one season and one
 * variety. All public constructors route to a private one that takes nullable codes, where a null
 * code skips its filter.
 */
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class TalhaoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        public TalhaoItem() : this(null, null) { }

        public TalhaoItem(int codigoSafra) : this(codigoSafra, null) { }

        /// <summary>
        /// The casts to int? select the private constructor. Without them the call would resolve to
        /// this same constructor.
        /// </summary>
        public TalhaoItem(int codigoSafra, int codigoVariedade) : this((int?)codigoSafra, (int?)codigoVariedade) { }

        private TalhaoItem(int? codigoSafra, int? codigoVariedade)
        {
            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The filters are composed onto the IQueryable, so filtering, ordering and
                // projection run as a single database query.
                IQueryable<farms_talhao> itens = entidade.farms_talhao.AsNoTracking();

                if (codigoSafra.HasValue)
                {
                    itens = itens.Where(p => p.codi_safra == codigoSafra.Value);
                }

                if (codigoVariedade.HasValue)
                {
                    itens = itens.Where(p => p.codi_variedade == codigoVariedade.Value);
                }

                ListaItens = itens
                        .OrderBy(p => p.nome_talhao)
                        .Select(k => new ItemCaixaCombinacao
                        {
                            chaveNumerica = k.codi_talhao,
                            texto = k.nome_talhao
                        })
                        .ToList();
            }
        }
    }
}
