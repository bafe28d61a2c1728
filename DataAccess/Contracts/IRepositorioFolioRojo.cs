/*
 * Declares the FolioRojo repository. Folios are attached to an element given by id and Elemento
 * kind, and three int-returning validations check per element or by folio number.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioFolioRojo
    {
        long entityAdd(FolioRojo folioRojo, TipoConexion tipoConexion);
        long entityUpdate(FolioRojo folioRojo, TipoConexion tipoConexion);
        IEnumerable<FolioRojo> obtenerFoliosRemision(long idElemento, Elemento elemento, TipoConexion tipoConexion);
        int validarFolioCapturado(long idElemento, Elemento elemento, TipoConexion tipoConexion);
        int validarFolioRojo(long idElemento, Elemento elemento, TipoConexion tipoConexion);
        /// <summary>
        /// Checks by the folio number alone, passed as an int, while the other validations use the
        /// element id and kind.
        /// </summary>
        int validarFolioRojoExistente(int folioRojo, TipoConexion tipoConexion);
    }
}
