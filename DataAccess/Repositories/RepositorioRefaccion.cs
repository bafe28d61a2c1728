/*
 * Spare parts and their use on services. Parts are listed, looked up and checked for duplicate
 * codes. RefaccionServicio rows, which link a part to an idServicioCamion, are added, checked,
 * updated, deleted, and listed with the part's code and description.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioRefaccion : RepositorioBase, IRepositorioRefaccion
    {
        /// <summary>
        /// Shared filter for the RefaccionServicio statements. Its parameters come from the
        /// RefaccionServicio passed in, so its idServicioCamion and idRefaccion must be set; the
        /// leading space allows concatenation.
        /// </summary>
        const string filtroServicio = " WHERE idServicioCamion = @idServicioCamion AND idRefaccion = @idRefaccion";

        public long entityAdd(Refaccion refaccion, TipoConexion tipoConexion)
        {
            return agregar(refaccion, tipoConexion);
        }

        public long entityUpdate(Refaccion refaccion, TipoConexion tipoConexion)
        {
            return actualizar(refaccion, tipoConexion);
        }

        public IEnumerable<Refaccion> entityList()
        {
            return leer<Refaccion>("SELECT * FROM Refaccion ORDER BY codigo");
        }

        public IEnumerable<Refaccion> catalogo(bool esCombo)
        {
            // Combos list only active parts and get a "SELECCIONE" entry first, while the full
            // list also includes inactive parts.
            var lista = leer<Refaccion>("SELECT * FROM Refaccion" + (esCombo ? " WHERE activo = 1" : "") + " ORDER BY descripcion");
            if (esCombo)
                lista.Insert(0, new Refaccion { descripcion = "SELECCIONE" });
            return lista;
        }

        public Refaccion refaccionPorId(long idRefaccion, TipoConexion tipoConexion)
        {
            return leerPrimero<Refaccion>("SELECT * FROM Refaccion WHERE idRefaccion = @idRefaccion", new { idRefaccion }, tipoConexion);
        }

        public bool validarCodigoExistente(string codigo, long idRefaccion, TipoConexion tipoConexion)
        {
            // The part's own id is excluded so it can keep its code when edited; a new part with
            // id 0 is compared against all parts.
            return primero<long>("SELECT COUNT(*) FROM Refaccion WHERE codigo = @codigo AND idRefaccion <> @idRefaccion", new { codigo, idRefaccion }, tipoConexion) > 0;
        }

        public List<CategoriaRefaccion> categoriaRefaccion()
        {
            return consultar<CategoriaRefaccion>("SELECT * FROM CategoriaRefaccion ORDER BY descripcion");
        }

        public long guardarRefaccionServicio(RefaccionServicio refaccionServicio, TipoConexion tipoConexion)
        {
            return agregar(refaccionServicio, tipoConexion);
        }

        public bool validarRefaccionServicio(RefaccionServicio refaccionServicio, TipoConexion tipoConexion)
        {
            // True when this part is already on the service; actualizarCantidadServicioRefaccion
            // changes the quantity of that same row.
            return primero<long>("SELECT COUNT(*) FROM RefaccionServicio" + filtroServicio, refaccionServicio, tipoConexion) > 0;
        }

        public int actualizarCantidadServicioRefaccion(RefaccionServicio refaccionServicio, TipoConexion tipoConexion)
        {
            return ejecutar("UPDATE RefaccionServicio SET cantidad = @cantidad" + filtroServicio, refaccionServicio, tipoConexion);
        }

        public int eliminarServicioRefaccion(RefaccionServicio refaccionServicio, TipoConexion tipoConexion)
        {
            return ejecutar("DELETE FROM RefaccionServicio" + filtroServicio, refaccionServicio, tipoConexion);
        }

        public List<RefaccionServicio> refaccionesServicio(long idServicioCamion, TipoConexion tipoConexion)
        {
            // The JOIN adds the part's code and description to each row and drops rows whose part
            // no longer exists.
            return consultar<RefaccionServicio>("SELECT rs.*, r.codigo, r.descripcion FROM RefaccionServicio rs JOIN Refaccion r ON r.idRefaccion = rs.idRefaccion"
                + " WHERE rs.idServicioCamion = @idServicioCamion ORDER BY r.codigo", new { idServicioCamion }, tipoConexion);
        }
    }
}
