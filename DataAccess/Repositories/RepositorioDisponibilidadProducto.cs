/*
 * Lists product-availability values and adds or updates them.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioDisponibilidadProducto : RepositorioBase, IRepositorioDisponibilidadProducto
    {
        public IEnumerable<DisponibilidadProducto> catalogo(bool esCombo)
        {
            // For a combo, only active rows are listed; the trailing spaces keep the joined SQL
            // pieces apart.
            return leer<DisponibilidadProducto>("SELECT * FROM DisponibilidadProducto " + (esCombo ? "WHERE activo = 1 " : "") + "ORDER BY descripcion");
        }

        public long entityAdd(DisponibilidadProducto disponibilidadProducto, TipoConexion tipoConexion)
        {
            return agregar(disponibilidadProducto, tipoConexion);
        }

        public IEnumerable<DisponibilidadProducto> entityList()
        {
            // Returns the full list, inactive rows included.
            return catalogo(false);
        }

        public long entityUpdate(DisponibilidadProducto disponibilidadProducto, TipoConexion tipoConexion)
        {
            return actualizar(disponibilidadProducto, tipoConexion);
        }
    }
}
