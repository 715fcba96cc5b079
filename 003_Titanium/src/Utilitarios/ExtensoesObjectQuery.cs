using System.Data.Objects;
using System.Linq;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// AsNoTracking para as consultas do EF4 (ObjectContext), que não o têm.
    /// </summary>
    public static class ExtensoesObjectQuery
    {
        /// <summary>
        /// Devolve a consulta com MergeOption.NoTracking: as entidades lidas não entram no
        /// controle de alterações do contexto.
        /// </summary>
        public static IQueryable<T> AsNoTracking<T>(this IQueryable<T> consulta) where T : class
        {
            // The ObjectSet is the context's shared instance: a new set is made so the option
            // does not stick to the later queries of that context.
            if (consulta is ObjectSet<T> conjunto)
                consulta = conjunto.Context.CreateObjectSet<T>(conjunto.EntitySet.Name);

            if (consulta is ObjectQuery<T> objectQuery)
                objectQuery.MergeOption = MergeOption.NoTracking;

            return consulta;
        }
    }
}
