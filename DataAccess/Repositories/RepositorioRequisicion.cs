/*
 * Stores and reads requisitions that link an origin and a destination branch, with their product
 * lines, on the database chosen by each call's TipoConexion. The two branches live in
 * idSucursalOrigen and idSucursalDestino, so saving writes the main row through agregar or
 * actualizar and then calls guardarDetalle for those columns and the lines. Reading goes through
 * leerRequisicion, which rebuilds the branches and the lines. Status changes such as assigning a
 * driver or rolling back are single UPDATE statements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioRequisicion : RepositorioBase, IRepositorioRequisicion
    {
        public int actualizarNumeroImpresion(Requisicion requisicion, TipoConexion tipoConexion)
        {
            // The counter is incremented in SQL rather than from the entity, so the object's
            // numeroImpresion is left unchanged.
            return ejecutar("UPDATE Requisicion SET numeroImpresion = numeroImpresion + 1 WHERE idRequisicion = @idRequisicion", new { requisicion.idRequisicion }, tipoConexion);
        }

        public int asignarChofer(Requisicion requisicion, TipoConexion tipoConexion)
        {
            // Setting a driver also moves the status to FlujoPedido.ENVIADO in the same statement;
            // regresarEstatus clears the driver and sets the status back.
            return ejecutar("UPDATE Requisicion SET chofer = @chofer, estatus = @estatus WHERE idRequisicion = @idRequisicion",
                new { requisicion.chofer, estatus = (int)FlujoPedido.ENVIADO, requisicion.idRequisicion }, tipoConexion);
        }

        public Requisicion buscar(Requisicion requisicion, TipoConexion tipoConexion)
        {
            return leerRequisicion("idRequisicion = @id", requisicion.idRequisicion, tipoConexion);
        }

        public Requisicion buscarPorIdOrigen(long idOrigen, TipoConexion tipoConexion)
        {
            return leerRequisicion("idOrigen = @id", idOrigen, tipoConexion);
        }

        /// <summary>
        /// Returns null when no row matches condicion. The first query is kept as a raw DataTable
        /// because the branch ids are read from its columns rather than mapped onto the entity; the
        /// same query then runs again to map the entity itself.
        /// </summary>
        Requisicion leerRequisicion(string condicion, long id, TipoConexion tipoConexion)
        {
            DataTable filas = tabla("SELECT * FROM Requisicion WHERE " + condicion, new { id }, tipoConexion);
            if (filas.Rows.Count == 0)
                return null;
            var requisicion = leerPrimero<Requisicion>("SELECT * FROM Requisicion WHERE " + condicion, new { id }, tipoConexion);
            // A NULL branch column yields a Sucursal with idSucursal 0, never a null reference.
            requisicion.sucursalOrigen = new Sucursal { idSucursal = filas.Rows[0]["idSucursalOrigen"] as long? ?? 0 };
            requisicion.sucursalDestino = new Sucursal { idSucursal = filas.Rows[0]["idSucursalDestino"] as long? ?? 0 };
            requisicion.productosRequisicion = leer<ProductoRequisicion>("SELECT * FROM ProductoRequisicion WHERE idRequisicion = @idRequisicion ORDER BY renglon",
                new { requisicion.idRequisicion }, tipoConexion);
            return requisicion;
        }

        public long entityUpdate(Requisicion requisicion, TipoConexion tipoConexion)
        {
            // Branches and lines are rewritten only when the update returns a positive value; on 0
            // the stored detail stays as it was.
            long id = actualizar(requisicion, tipoConexion);
            if (id > 0)
                guardarDetalle(requisicion, tipoConexion);
            return id;
        }

        public int guardar(Requisicion requisicion, TipoConexion tipoConexion)
        {
            // fechaCreacion is stamped here with local time, overwriting any value the caller set.
            requisicion.fechaCreacion = DateTime.Now;
            agregar(requisicion, tipoConexion);
            guardarDetalle(requisicion, tipoConexion);
            // The id is read back from the entity after agregar and narrowed to int.
            return (int)requisicion.idRequisicion;
        }

        /// <summary>Las dos sucursales no caben en la convención (una sola columna idSucursal), se guardan aparte junto con los productos.</summary>
        void guardarDetalle(Requisicion requisicion, TipoConexion tipoConexion)
        {
            // Replaces the whole detail. Branch ids are written as null when a branch object is
            // missing, and every existing line is deleted before the current list is inserted, so
            // a line dropped from productosRequisicion disappears from the table.
            // productosRequisicion must not be null.
            ejecutar("UPDATE Requisicion SET idSucursalOrigen = @origen, idSucursalDestino = @destino WHERE idRequisicion = @idRequisicion; " +
                "DELETE FROM ProductoRequisicion WHERE idRequisicion = @idRequisicion",
                new { origen = requisicion.sucursalOrigen?.idSucursal, destino = requisicion.sucursalDestino?.idSucursal, requisicion.idRequisicion }, tipoConexion);
            foreach (var producto in requisicion.productosRequisicion)
            {
                // Resetting the id makes each line insert as a new row, and setting idRequisicion
                // ties it to this parent even if it came from another requisition or was never
                // saved.
                producto.idProductoRequisicion = 0;
                producto.idRequisicion = requisicion.idRequisicion;
                agregar(producto, tipoConexion);
            }
        }

        public IEnumerable<CatalogoRequisicion> obtenerRequisiciones(DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion)
        {
            // Only the date parts are compared, so both bounds are whole days, inclusive. The LEFT
            // JOINs keep requisitions whose branch has no match, with a null description.
            return leer<CatalogoRequisicion>("SELECT r.idRequisicion, r.origen, r.consecutivoOrigen, so.descripcion AS sucursalOrigen, sd.descripcion AS sucursalDestino, " +
                "r.estatus, r.chofer, r.fechaCreacion FROM Requisicion r LEFT JOIN Sucursal so ON so.idSucursal = r.idSucursalOrigen " +
                "LEFT JOIN Sucursal sd ON sd.idSucursal = r.idSucursalDestino WHERE DATE(r.fechaCreacion) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin) " +
                "ORDER BY r.idRequisicion", new { fechaInicio, fechaFin }, tipoConexion);
        }

        /// <summary>Regresa la requisición al estatus que trae y le quita el chofer.</summary>
        public int regresarEstatus(Requisicion requisicion, TipoConexion tipoConexion)
        {
            // Writes whatever estatus the caller put on the entity.
            return ejecutar("UPDATE Requisicion SET estatus = @estatus, chofer = NULL WHERE idRequisicion = @idRequisicion",
                new { estatus = (int)requisicion.estatus, requisicion.idRequisicion }, tipoConexion);
        }
    }
}
