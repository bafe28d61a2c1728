/*
 * Saves red folios and runs folio checks for an element identified by its id and Elemento kind,
 * all over the inherited tipoConexion. Save chooses insert or update from idFolioRojo, and the
 * check methods return the repository's int unchanged.
 */
namespace Domain.Models
{
    using Common.Entities;
    using Common.ValueObjects;
    using System.Collections.Generic;

    public class FolioRojoModelo : ModoConexion
    {
        private DataAccess.Contracts.IRepositorioFolioRojo repositorioFolioRojo;

        public FolioRojoModelo()
        {
            repositorioFolioRojo = new DataAccess.Repositories.RepositorioFolioRojo();
        }

        public int guardar(FolioRojo folioRojo)
        {
            // idFolioRojo 0 means a new folio and is inserted; any other id updates. Either result
            // is cast from long to int.
            if (folioRojo.idFolioRojo == 0)
            {
                return (int)repositorioFolioRojo.entityAdd(folioRojo, this.tipoConexion);
            }
            else
            {
                return (int)repositorioFolioRojo.entityUpdate(folioRojo, this.tipoConexion);
            }
        }

        /// <summary>
        /// This check and validarFolioCapturado take the same element id and kind; callers
        /// interpret the int each returns.
        /// </summary>
        public int validarFolioRojo(long idElemento, Elemento elemento)
        {
            return repositorioFolioRojo.validarFolioRojo(idElemento, elemento, this.tipoConexion);
        }

        public int validarFolioCapturado(long idElemento, Elemento elemento)
        {
            return repositorioFolioRojo.validarFolioCapturado(idElemento, elemento, this.tipoConexion);
        }

        /// <summary>
        /// Returns the folios recorded for the given element.
        /// </summary>
        public IEnumerable<FolioRojo> obtenerFoliosRemision(long idElemento, Elemento elemento)
        {
            return repositorioFolioRojo.obtenerFoliosRemision(idElemento, elemento, this.tipoConexion);
        }

        /// <summary>
        /// This check uses only the folio number, not an element.
        /// </summary>
        public int validarFolioRojoExistente(int folioRojo)
        {
            return repositorioFolioRojo.validarFolioRojoExistente(folioRojo, this.tipoConexion);
        }
    }
}
