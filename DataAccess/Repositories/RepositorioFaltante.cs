/*
 * Maintains Faltante rows: insert, update, a full list, a DataTable of the rows with a given
 * estatus, and a duplicate-clave check.
 */
using System.Collections.Generic;
using System.Data;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioFaltante : RepositorioBase, IRepositorioFaltante
    {
        public long entityAdd(Faltante faltante, TipoConexion tipoConexion)
        {
            return agregar(faltante, tipoConexion);
        }

        public IEnumerable<Faltante> entityList()
        {
            return leer<Faltante>("SELECT * FROM Faltante ORDER BY idFaltante");
        }

        public long entityUpdate(Faltante faltante, TipoConexion tipoConexion)
        {
            return actualizar(faltante, tipoConexion);
        }

        public DataTable listaFaltantes(string estatus, TipoConexion tipoConexion)
        {
            // estatus is compared as text, and the DataTable columns follow this SELECT list.
            return tabla("SELECT idFaltante, clave, descripcion, idProducto, cantidad, estatus, idSucursal FROM Faltante " +
                "WHERE estatus = @estatus ORDER BY idFaltante", new { estatus }, tipoConexion);
        }

        public bool validarExistente(Faltante faltante, TipoConexion tipoConexion)
        {
            // The row being edited is excluded by its idFaltante, so saving a faltante with its
            // own unchanged clave is not reported as a duplicate. The result is true as soon as
            // any other row shares the clave.
            return primero<int>("SELECT COUNT(*) FROM Faltante WHERE clave = @clave AND idFaltante <> @idFaltante",
                new { faltante.clave, faltante.idFaltante }, tipoConexion) > 0;
        }
    }
}
