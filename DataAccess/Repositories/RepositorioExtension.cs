/*
 * Plain insert, list, update and delete for Extension rows, each delegating to the base helpers.
 * The list is ordered by idExtension, and the delete goes by id.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioExtension : RepositorioBase, IRepositorioExtension
    {
        public long entityAdd(Extension extension, TipoConexion tipoConexion)
        {
            return agregar(extension, tipoConexion);
        }

        public IEnumerable<Extension> entityList()
        {
            return leer<Extension>("SELECT * FROM Extension ORDER BY idExtension");
        }

        public long entityRemove(long idExtension, TipoConexion tipoConexion)
        {
            // Returns the number of rows removed, widened to long, so 0 means no Extension had
            // that id.
            return ejecutar("DELETE FROM Extension WHERE idExtension = @idExtension", new { idExtension }, tipoConexion);
        }

        public long entityUpdate(Extension extension, TipoConexion tipoConexion)
        {
            return actualizar(extension, tipoConexion);
        }
    }
}
