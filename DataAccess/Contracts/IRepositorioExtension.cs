/*
 * Declares the Extension repository with add, update, removal by id and an unfiltered list.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioExtension
    {
        long entityAdd(Extension extension, TipoConexion tipoConexion);
        IEnumerable<Extension> entityList();
        /// <summary>
        /// Removal is keyed by the id alone and returns a long, like add and update.
        /// </summary>
        long entityRemove(long idExtension, TipoConexion tipoConexion);
        long entityUpdate(Extension extension, TipoConexion tipoConexion);
    }
}
