/*
 * Manages consumos with their child movements and products. Reads fetch the consumo first and then
 * attach its movements through conMovimientos. entityAdd stores the consumo and then its
 * movements, copying idConsumo onto each child. listadoConsumos builds one query whose optional
 * filters switch off on zero, false or null values, and product lists are replaced by
 * delete-then-insert.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioConsumo : RepositorioBase, IRepositorioConsumo
    {
        /// <summary>
        /// Ends inside its WHERE clause so callers can append ORDER BY or another AND condition;
        /// each movement row also gets the parent's codigoConcepto.
        /// </summary>
        const string SELECT_MOVIMIENTOS = "SELECT m.*, c.codigoConcepto FROM MovimientoConsumo m JOIN Consumo c ON c.idConsumo = m.idConsumo WHERE m.idConsumo = @idConsumo";

        public long actualizarMovimiento(MovimientoConsumo movimientoConsumo, TipoConexion tipoConexion)
        {
            return actualizar(movimientoConsumo, tipoConexion);
        }

        public Consumo consumoPorConsecutivo(int consecutivo, TipoConexion tipoConexion)
        {
            return conMovimientos(leerPrimero<Consumo>("SELECT * FROM Consumo WHERE consecutivo = @consecutivo", new { consecutivo }, tipoConexion), tipoConexion);
        }

        public Consumo consumoPorId(long idConsumo, TipoConexion tipoConexion)
        {
            return conMovimientos(leerPrimero<Consumo>("SELECT * FROM Consumo WHERE idConsumo = @idConsumo", new { idConsumo }, tipoConexion), tipoConexion);
        }

        /// <summary>
        /// A consumo that was not found comes back as null without a movement query; otherwise its
        /// movements are loaded oldest fechaInicial first.
        /// </summary>
        Consumo conMovimientos(Consumo consumo, TipoConexion tipoConexion)
        {
            if (consumo != null)
            {
                consumo.movimientos = leer<MovimientoConsumo>(SELECT_MOVIMIENTOS + " ORDER BY m.fechaInicial", new { consumo.idConsumo }, tipoConexion);
            }
            return consumo;
        }

        public void eliminarMovimientos(long idConsumo, TipoConexion tipoConexion)
        {
            ejecutar("DELETE FROM MovimientoConsumo WHERE idConsumo = @idConsumo", new { idConsumo }, tipoConexion);
        }

        public bool eliminarMovimientosporEstatus(long idConsumo, EstatusMovimientoPrestamoAhorro estatus, TipoConexion tipoConexion)
        {
            // The enum is sent as its int value; the method returns true whether or not any row
            // was deleted.
            ejecutar("DELETE FROM MovimientoConsumo WHERE idConsumo = @idConsumo AND estatus = @estatus", new { idConsumo, estatus = (int)estatus }, tipoConexion);
            return true;
        }

        /// <summary>
        /// Guarda el consumo con el siguiente consecutivo (si no trae uno) y sus movimientos.
        /// </summary>
        public long entityAdd(Consumo consumo, TipoConexion tipoConexion)
        {
            // Zero means no consecutivo was set; a nonzero value from the caller is kept.
            if (consumo.consecutivo == 0)
            {
                // Takes the highest consecutivo plus one: if the highest is 41 the result is 42,
                // and on an empty table COALESCE gives 0 + 1 = 1.
                consumo.consecutivo = primero<int>("SELECT COALESCE(MAX(consecutivo), 0) + 1 FROM Consumo", null, tipoConexion);
            }
            long id = agregar(consumo, tipoConexion);
            // Runs after agregar because it copies consumo.idConsumo into each movement.
            guardarMovimientos(consumo, tipoConexion);
            return id;
        }

        public long entityUpdate(Consumo consumo, TipoConexion tipoConexion)
        {
            return actualizar(consumo, tipoConexion);
        }

        public long guardarMovimiento(MovimientoConsumo movimientoConsumo, TipoConexion tipoConexion)
        {
            return agregar(movimientoConsumo, tipoConexion);
        }

        public bool guardarMovimientos(Consumo consumo, TipoConexion tipoConexion)
        {
            // consumo.movimientos must not be null; each movement is tied to this consumo before
            // it is added.
            foreach (MovimientoConsumo movimiento in consumo.movimientos)
            {
                movimiento.idConsumo = consumo.idConsumo;
                agregar(movimiento, tipoConexion);
            }
            return true;
        }

        public void guardarProductosConsumo(Consumo consumo, TipoConexion tipoConexion)
        {
            // Existing products are deleted first, so the call replaces the whole set; an empty
            // productos list leaves the consumo with no products.
            ejecutar("DELETE FROM ProductoConsumo WHERE idConsumo = @idConsumo", new { consumo.idConsumo }, tipoConexion);
            foreach (ProductoConsumo producto in consumo.productos)
            {
                producto.idConsumo = consumo.idConsumo;
                agregar(producto, tipoConexion);
            }
        }

        /// <summary>
        /// Consumos (sin los terminados, salvo que se pidan) con sus movimientos; con nómina, los que iniciaron antes de su fin;
        /// con conceptos, solo los de esos conceptos.
        /// </summary>
        public List<Consumo> listadoConsumos(long idEmpleado, long idSucursal, Nomina nomina, bool mostrarTerminados, List<UsuarioConcepto> conceptos, TipoConexion tipoConexion)
        {
            // Null or empty conceptos leave codigos empty, which turns the concept filter off.
            List<string> codigos = conceptos?.Select(x => x.codigoConcepto).ToList() ?? new List<string>();
            // An id of 0, a true mostrarTerminados or a null nominaFin each disable their filter.
            // The IN clause is appended only when codigos has entries. DATE() drops the time, so a
            // consumo that started at any hour of the nomina's end day still qualifies.
            List<Consumo> consumos = leer<Consumo>("SELECT * FROM Consumo WHERE (@idEmpleado = 0 OR idEmpleado = @idEmpleado)"
                + " AND (@idSucursal = 0 OR idSucursal = @idSucursal) AND (@mostrarTerminados OR estatus <> @termino)"
                + " AND (@nominaFin IS NULL OR DATE(fechaInicio) <= DATE(@nominaFin))"
                + (codigos.Count > 0 ? " AND codigoConcepto IN @codigos" : "") + " ORDER BY idConsumo",
                new { idEmpleado, idSucursal, mostrarTerminados, termino = (int)EstatusPrestamo.Termino, nominaFin = nomina?.fechaFin, codigos }, tipoConexion);
            // Movements are loaded with one extra query per consumo.
            consumos.ForEach(x => conMovimientos(x, tipoConexion));
            return consumos;
        }

        public MovimientoConsumo obtenerMovimientosPorIds(long idConsumo, long idMovimientoConsumo, TipoConexion tipoConexion)
        {
            // Both ids must match, so a movement that belongs to another consumo returns nothing.
            return leerPrimero<MovimientoConsumo>(SELECT_MOVIMIENTOS + " AND m.idMovimientoConsumo = @idMovimientoConsumo",
                new { idConsumo, idMovimientoConsumo }, tipoConexion);
        }

        public bool procesarMovimiento(MovimientoConsumo movimientoConsumo, TipoConexion tipoConexion)
        {
            return actualizar(movimientoConsumo, tipoConexion) > 0;
        }

        public List<ProductoConsumo> productosConsumo(long idConsumo, string codigoConcepto, TipoConexion tipoConexion)
        {
            // The join also requires the parent consumo to have the given codigoConcepto; if it
            // does not, the list is empty.
            return leer<ProductoConsumo>("SELECT p.* FROM ProductoConsumo p JOIN Consumo c ON c.idConsumo = p.idConsumo"
                + " WHERE p.idConsumo = @idConsumo AND c.codigoConcepto = @codigoConcepto", new { idConsumo, codigoConcepto }, tipoConexion);
        }

        public bool terminarConsumos(List<long> idsConsumoTerminar, string usuarioTerminado)
        {
            // Sets every listed consumo to Termino and stamps the user and the database's current
            // time; returns true if at least one row changed.
            return ejecutar("UPDATE Consumo SET estatus = @termino, usuarioModificacion = @usuarioTerminado, fechaModificacion = NOW() WHERE idConsumo IN @idsConsumoTerminar",
                new { termino = (int)EstatusPrestamo.Termino, usuarioTerminado, idsConsumoTerminar }) > 0;
        }
    }
}
