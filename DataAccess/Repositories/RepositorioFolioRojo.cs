/*
 * Records folios for an element, identified by idElemento together with an Elemento kind, and
 * answers count queries about them. The same idElemento under a different Elemento counts as a
 * separate set.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioFolioRojo : RepositorioBase, IRepositorioFolioRojo
    {
        public long entityAdd(FolioRojo folioRojo, TipoConexion tipoConexion)
        {
            return agregar(folioRojo, tipoConexion);
        }

        public long entityUpdate(FolioRojo folioRojo, TipoConexion tipoConexion)
        {
            return actualizar(folioRojo, tipoConexion);
        }

        public IEnumerable<FolioRojo> obtenerFoliosRemision(long idElemento, Elemento elemento, TipoConexion tipoConexion)
        {
            // Returns every folio of that element, lowest number first.
            return leer<FolioRojo>("SELECT * FROM FolioRojo WHERE idElemento = @idElemento AND elemento = @elemento ORDER BY folio",
                new { idElemento, elemento }, tipoConexion);
        }

        public int validarFolioCapturado(long idElemento, Elemento elemento, TipoConexion tipoConexion)
        {
            // Counts only folios greater than 0 for the element, so rows holding 0 are not counted
            // as captured.
            return primero<int>("SELECT COUNT(*) FROM FolioRojo WHERE idElemento = @idElemento AND elemento = @elemento AND folio > 0",
                new { idElemento, elemento }, tipoConexion);
        }

        public int validarFolioRojo(long idElemento, Elemento elemento, TipoConexion tipoConexion)
        {
            // Counts every row for the element, whatever its folio value.
            return primero<int>("SELECT COUNT(*) FROM FolioRojo WHERE idElemento = @idElemento AND elemento = @elemento",
                new { idElemento, elemento }, tipoConexion);
        }

        public int validarFolioRojoExistente(int folioRojo, TipoConexion tipoConexion)
        {
            // Checks the folio number across all elements, not within one.
            return primero<int>("SELECT COUNT(*) FROM FolioRojo WHERE folio = @folioRojo", new { folioRojo }, tipoConexion);
        }
    }
}
