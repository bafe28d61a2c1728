/*
 * Lists, saves and deletes extensions through the extension repository. Saving inserts when
 * idExtension is 0 and updates otherwise, and returns the repository's result. Saves and deletes
 * use the inherited connection type, while the catalog listing takes none.
 */
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class ExtensionModelo : ModoConexion
    {
        IRepositorioExtension repositorioExtension;

        public ExtensionModelo()
        {
            repositorioExtension = new RepositorioExtension();
        }

        public IEnumerable<Extension> catalogo()
        {
            return repositorioExtension.entityList();
        }

        public long guardar(Extension extension)
        {
            long result = 0;

            if (extension.idExtension == 0)
            {
                result = repositorioExtension.entityAdd(extension, tipoConexion);
            }
            else
            {
                result = repositorioExtension.entityUpdate(extension, tipoConexion);
            }
            return result;
        }

        /// <summary>
        /// Returns the repository's removal result for the given id unchanged.
        /// </summary>
        public long eliminar(int idExtension)
        {
            return repositorioExtension.entityRemove(idExtension, tipoConexion);
        }
    }
}
