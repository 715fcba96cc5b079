using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Travas de registro (ex.: durante a exclusão na ListaBase), mantidas em memória por
    /// usuário: um registro travado por um usuário é recusado aos outros até ser liberado.
    /// </summary>
    public static class Trava
    {
        private static readonly Dictionary<object, int> Travas = new Dictionary<object, int>();

        /// <summary>
        /// Trava o item para o usuário atual. Se outro usuário o travou, avisa e devolve false;
        /// o próprio usuário pode pedir de novo a trava que já tem.
        /// </summary>
        public static bool SolicitaTrava(object item)
        {
            int usuario = Login.UsuarioRegistrado.codi_usuario;
            lock (Travas)
            {
                if (Travas.TryGetValue(Chave(item), out var dono) && dono != usuario)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este registro está em uso (travado) pelo usuário de código " + dono + ".", CorFundo.CINZA);
                    return false;
                }
                Travas[Chave(item)] = usuario;
                return true;
            }
        }

        /// <summary>
        /// Libera as travas do item que pertencem ao usuário.
        /// </summary>
        public static void LiberaTravas(this object item, int codigoUsuario)
        {
            lock (Travas)
            {
                if (Travas.TryGetValue(Chave(item), out var dono) && dono == codigoUsuario)
                    Travas.Remove(Chave(item));
            }
        }

        // An entity is identified by its key, so the same record read by another context is
        // the same lock.
        private static object Chave(object item)
        {
            var chave = (item as EntityObject)?.EntityKey;
            return chave != null && !chave.IsTemporary ? chave : item;
        }
    }
}
