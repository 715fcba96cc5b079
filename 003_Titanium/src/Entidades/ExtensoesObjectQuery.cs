using System.Data.Objects;
using System.Linq;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// AsNoTracking (EF 4.1+) for the EF4 queries of TitaniumEntidades and SyvoVioEntidades.
    /// </summary>
    public static class ExtensoesObjectQuery
    {
        /// <summary>
        /// Query whose results are not attached to the context; anything that is not an EF query is returned as it is.
        /// </summary>
        public static IQueryable<T> AsNoTracking<T>(this IQueryable<T> consulta) where T : class
        {
            var consultaEntidades = consulta as ObjectQuery<T>;
            if (consultaEntidades == null)
            {
                return consulta;
            }
            // An ObjectSet gets a new query over the same set, so the set itself keeps tracking for later edits.
            if (consultaEntidades is ObjectSet<T>)
            {
                consultaEntidades = consultaEntidades.Context.CreateQuery<T>(consultaEntidades.CommandText);
            }
            consultaEntidades.MergeOption = MergeOption.NoTracking;
            return consultaEntidades;
        }
    }
}
