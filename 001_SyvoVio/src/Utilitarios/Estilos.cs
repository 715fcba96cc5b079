/*
 * Builds lists of Titanium ItemCaixaCombinacao entries from the syvovio_motorista_taxi,
 * syvovio_veiculo_taxi and syvovio_rota tables. Each list class fills ListaItens in its
 * constructor, using a short-lived SyvoVioEntidades on Titanium.Login.ConexaoStringSyvoVio. Each
 * entry puts the row's code in chaveNumerica and display text in texto, sorted by name or plate.
 * The filtered constructors apply a caller-supplied expression inside the query and may prepend a
 * placeholder item. Estilos declares no members.
 */
using Titanium.Utilitarios;
using System;
using System.Data.Entity;
using System.Linq;

namespace SyvoVio.Utilitarios
{
    class Estilos
    {

    }

    public class MotoristasTaxisItem
    {
        public System.Collections.Generic.List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public MotoristasTaxisItem()
        {
            this.ListaItens = new System.Collections.Generic.List<Titanium.Controles.ItemCaixaCombinacao>();
            using (SyvoVioEntidades contexto = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
            {
                // Projects only the three needed columns and reads them with AsNoTracking before
                // ToList, so the items are built from plain values before the context is disposed.
                // Each texto is the name followed by the number in parentheses, so number 12 ends
                // in " (12)".
                contexto.syvovio_motorista_taxi.OrderBy(p => p.nome_motorista_taxi).Select(q => new { codi_motorista_taxi = q.codi_motorista_taxi, nome_motorista_taxi = q.nome_motorista_taxi, nume_motorista_taxi = q.nume_motorista_taxi }).AsNoTracking().ToList().ForEach(q =>
                {
                    ListaItens.Add(new Titanium.Controles.ItemCaixaCombinacao { chaveNumerica = q.codi_motorista_taxi, texto = q.nome_motorista_taxi + " (" + q.nume_motorista_taxi + ")" });
                });
            }
        }

        /// <summary>
        /// filtro is an expression, so Where is translated into the database query instead of
        /// running in memory. It may use only what Entity Framework can translate.
        /// </summary>
        public MotoristasTaxisItem(System.Linq.Expressions.Expression<Func<syvovio_motorista_taxi, bool>> filtro, string primeiroItem)
        {
            this.ListaItens = new System.Collections.Generic.List<Titanium.Controles.ItemCaixaCombinacao>();
            using (SyvoVioEntidades contexto = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
            {
                contexto.syvovio_motorista_taxi.Where(filtro).OrderBy(p => p.nome_motorista_taxi).Select(q => new { codi_motorista_taxi = q.codi_motorista_taxi, nome_motorista_taxi = q.nome_motorista_taxi, nume_motorista_taxi = q.nume_motorista_taxi }).AsNoTracking().ToList().ForEach(q =>
                {
                    ListaItens.Add(new Titanium.Controles.ItemCaixaCombinacao { chaveNumerica = q.codi_motorista_taxi, texto = q.nome_motorista_taxi + " (" + q.nume_motorista_taxi + ")" });
                });
                if (!string.IsNullOrEmpty(primeiroItem))
                {
                    // With primeiroItem set, a placeholder built from null, 0 and primeiroItem
                    // goes to index 0 unless exactly one row matched. In that case it is added
                    // only when its upper-cased text contains "NENHUM". Example: 3 rows with
                    // "Selecione" adds it, 1 row with "Selecione" does not, and 1 row with
                    // "Nenhum" does.
                    if (ListaItens.Count != 1 || primeiroItem.ToUpper().Contains("NENHUM"))
                    {
                        ListaItens.Insert(0, new Titanium.Controles.ItemCaixaCombinacao(null, 0, primeiroItem));
                    }
                }
            }
        }
    }

    public class VeiculosTaxisItem
    {
        public System.Collections.Generic.List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public VeiculosTaxisItem()
        {
            this.ListaItens = new System.Collections.Generic.List<Titanium.Controles.ItemCaixaCombinacao>();
            using (SyvoVioEntidades contexto = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
            {
                contexto.syvovio_veiculo_taxi.OrderBy(p => p.plac_veiculo).Select(q => new { codi_veiculo_taxi = q.codi_veiculo_taxi, plac_veiculo = q.plac_veiculo, desc_veiculo_taxi = q.desc_veiculo_taxi, nume_veiculo_taxi = q.nume_veiculo_taxi }).AsNoTracking().ToList().ForEach(q =>
                {
                    // texto joins the plate formatted by TrataString.FormataPlacaVeiculo, the
                    // description and the number in parentheses.
                    ListaItens.Add(new Titanium.Controles.ItemCaixaCombinacao { chaveNumerica = q.codi_veiculo_taxi, texto = TrataString.FormataPlacaVeiculo(q.plac_veiculo) + " " + q.desc_veiculo_taxi + " (" + q.nume_veiculo_taxi + ")" });
                });
            }
        }

        /// <summary>
        /// Uses the same translated filter and placeholder rule as the filtered MotoristasTaxisItem
        /// constructor, but orders by plate.
        /// </summary>
        public VeiculosTaxisItem(System.Linq.Expressions.Expression<Func<syvovio_veiculo_taxi, bool>> filtro, string primeiroItem)
        {
            this.ListaItens = new System.Collections.Generic.List<Titanium.Controles.ItemCaixaCombinacao>();
            using (SyvoVioEntidades contexto = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
            {
                contexto.syvovio_veiculo_taxi.Where(filtro).OrderBy(p => p.plac_veiculo).Select(q => new { codi_veiculo_taxi = q.codi_veiculo_taxi, plac_veiculo = q.plac_veiculo, desc_veiculo_taxi = q.desc_veiculo_taxi, nume_veiculo_taxi = q.nume_veiculo_taxi }).AsNoTracking().ToList().ForEach(q =>
                {
                    ListaItens.Add(new Titanium.Controles.ItemCaixaCombinacao { chaveNumerica = q.codi_veiculo_taxi, texto = TrataString.FormataPlacaVeiculo(q.plac_veiculo) + " " + q.desc_veiculo_taxi + " (" + q.nume_veiculo_taxi + ")" });
                });
                if (!string.IsNullOrEmpty(primeiroItem))
                {
                    if (ListaItens.Count != 1 || primeiroItem.ToUpper().Contains("NENHUM"))
                    {
                        ListaItens.Insert(0, new Titanium.Controles.ItemCaixaCombinacao(null, 0, primeiroItem));
                    }
                }
            }
        }
    }

    public class RotasDestinosItem
    {
        public System.Collections.Generic.List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public RotasDestinosItem()
        {
            this.ListaItens = new System.Collections.Generic.List<Titanium.Controles.ItemCaixaCombinacao>();
            using (SyvoVioEntidades contexto = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
            {
                // Unlike the other lists, this loads whole syvovio_rota entities with default
                // tracking and no projection, and offers no filter or placeholder.
                contexto.syvovio_rota.OrderBy(p => p.nome_rota).ToList().ForEach(q =>
                {
                    ListaItens.Add(new Titanium.Controles.ItemCaixaCombinacao { chaveNumerica = q.codi_rota, texto = q.nome_rota });
                });
            }
        }
    }
}
