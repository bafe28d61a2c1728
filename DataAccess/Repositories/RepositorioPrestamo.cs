/*
 * Loans and their movements. Loans are read with their movements attached by one query per loan.
 * Movements are written one at a time or as a batch tied to the loan's id, and a group of loans
 * can be closed in one statement. Movement lists are ordered by fechaInicial.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioPrestamo : RepositorioBase, IRepositorioPrestamo
    {
        public void eliminarMovimientos(long idPrestamo, TipoConexion tipoConexion)
        {
            // Deletes every movement of the loan; the loan row itself stays.
            ejecutar("DELETE FROM MovimientoPrestamo WHERE idPrestamo = @idPrestamo", new { idPrestamo }, tipoConexion);
        }

        public long entityAdd(Prestamo prestamo, TipoConexion tipoConexion)
        {
            return agregar(prestamo, tipoConexion);
        }

        public long entityUpdate(Prestamo prestamo, TipoConexion tipoConexion)
        {
            return actualizar(prestamo, tipoConexion);
        }

        public long guardarMovimiento(MovimientoPrestamo movimiento, TipoConexion tipoConexion)
        {
            return agregar(movimiento, tipoConexion);
        }

        public bool guardarMovimientos(Prestamo prestamo, TipoConexion tipoConexion)
        {
            // Each movement is stamped with the loan's id before it is inserted, so idPrestamo
            // must already be set on the loan. The method returns true no matter how many rows
            // were added.
            foreach (MovimientoPrestamo movimiento in prestamo.movimientos)
            {
                movimiento.idPrestamo = prestamo.idPrestamo;
                agregar(movimiento, tipoConexion);
            }
            return true;
        }

        /// <summary>
        /// Préstamos (sin los terminados, salvo que se pidan) con sus movimientos; con nómina, los que iniciaron antes de su fin.
        /// </summary>
        public List<Prestamo> listadoPrestamos(long idEmpleado, long idSucursal, Nomina nomina, bool mostrarTerminados, TipoConexion tipoConexion)
        {
            // A zero idEmpleado or idSucursal turns that filter off. With mostrarTerminados false,
            // loans in Termino status are left out. A null nomina makes @nominaFin NULL and drops
            // the date filter; otherwise only loans started on or before the payroll's end day are
            // kept, comparing days without time.
            List<Prestamo> prestamos = leer<Prestamo>("SELECT * FROM Prestamo WHERE (@idEmpleado = 0 OR idEmpleado = @idEmpleado)"
                + " AND (@idSucursal = 0 OR idSucursal = @idSucursal) AND (@mostrarTerminados OR estatus <> @termino)"
                + " AND (@nominaFin IS NULL OR DATE(fechaInicio) <= DATE(@nominaFin)) ORDER BY idPrestamo",
                new { idEmpleado, idSucursal, mostrarTerminados, termino = (int)EstatusPrestamo.Termino, nominaFin = nomina?.fechaFin }, tipoConexion);
            // One extra query per loan loads its movements, so 20 loans take 21 queries.
            foreach (Prestamo prestamo in prestamos)
            {
                prestamo.movimientos = movimientos(prestamo.idPrestamo, tipoConexion);
            }
            return prestamos;
        }

        List<MovimientoPrestamo> movimientos(long idPrestamo, TipoConexion tipoConexion)
        {
            return leer<MovimientoPrestamo>("SELECT * FROM MovimientoPrestamo WHERE idPrestamo = @idPrestamo ORDER BY fechaInicial",
                new { idPrestamo }, tipoConexion);
        }

        public MovimientoPrestamo obtenerMovimientosPorIds(long idPrestamo, long idMovimientoPrestamo, TipoConexion tipoConexion)
        {
            return leerPrimero<MovimientoPrestamo>("SELECT * FROM MovimientoPrestamo WHERE idPrestamo = @idPrestamo AND idMovimientoPrestamo = @idMovimientoPrestamo",
                new { idPrestamo, idMovimientoPrestamo }, tipoConexion);
        }

        public Prestamo prestamoPorId(long idPrestamo, TipoConexion tipoConexion)
        {
            Prestamo prestamo = leerPrimero<Prestamo>("SELECT * FROM Prestamo WHERE idPrestamo = @idPrestamo", new { idPrestamo }, tipoConexion);
            // Movements are loaded only for a loan that was found; for a missing id the lookup
            // result is returned as it is.
            if (prestamo != null)
            {
                prestamo.movimientos = movimientos(idPrestamo, tipoConexion);
            }
            return prestamo;
        }

        public bool procesarMovimiento(MovimientoPrestamo movimientoPrestamo, TipoConexion tipoConexion)
        {
            return actualizar(movimientoPrestamo, tipoConexion) > 0;
        }

        public bool terminarPrestamos(List<long> idsPrestamoTerminar, string usuarioTerminado)
        {
            // All ids go in a single IN list. The result is true if at least one loan changed, and
            // the modification time comes from the database's NOW().
            return ejecutar("UPDATE Prestamo SET estatus = @termino, usuarioModificacion = @usuarioTerminado, fechaModificacion = NOW() WHERE idPrestamo IN @idsPrestamoTerminar",
                new { termino = (int)EstatusPrestamo.Termino, usuarioTerminado, idsPrestamoTerminar }) > 0;
        }
    }
}
