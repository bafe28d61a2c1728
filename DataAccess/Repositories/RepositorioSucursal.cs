/*
 * Sucursal access through the base helpers. The catalogue query is written here and reused by
 * entityList, and a single branch can be read by id.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioSucursal : RepositorioBase, IRepositorioSucursal
    {
        public IEnumerable<Sucursal> catalogo(bool esCombo)
        {
            var lista = leer<Sucursal>("SELECT * FROM Sucursal ORDER BY descripcion");
            // A combo list gets a "SELECCIONE" placeholder at index 0 with its other fields left
            // at their defaults, so the real branches start at index 1.
            if (esCombo)
                lista.Insert(0, new Sucursal { descripcion = "SELECCIONE" });
            return lista;
        }

        public long entityAdd(Sucursal sucursal, TipoConexion tipoConexion)
        {
            return agregar(sucursal, tipoConexion);
        }

        public IEnumerable<Sucursal> entityList()
        {
            // Same rows as catalogo(false): ordered by descripcion, with no placeholder.
            return catalogo(false);
        }

        public long entityUpdate(Sucursal sucursal, TipoConexion tipoConexion)
        {
            return actualizar(sucursal, tipoConexion);
        }

        public Sucursal sucursalPorId(long idSucursal)
        {
            return leerPrimero<Sucursal>("SELECT * FROM Sucursal WHERE idSucursal = @idSucursal", new { idSucursal });
        }
    }
}
