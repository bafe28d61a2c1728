/*
 * Defines access to Prestamo records and their MovimientoPrestamo entries. Every member except
 * terminarPrestamos takes a TipoConexion. guardarMovimiento and obtenerMovimientosPorIds name that
 * parameter sERVIDORLOCAL.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioPrestamo
    {
        void eliminarMovimientos(long idPrestamo, TipoConexion tipoConexion);
        long entityAdd(Prestamo prestamo, TipoConexion tipoConexion);
        long entityUpdate(Prestamo prestamo, TipoConexion tipoConexion);
        long guardarMovimiento(MovimientoPrestamo movimiento, TipoConexion sERVIDORLOCAL);
        /// <summary>
        /// Takes a whole Prestamo and returns a bool. guardarMovimiento takes a single
        /// MovimientoPrestamo and returns a long.
        /// </summary>
        bool guardarMovimientos(Prestamo prestamo, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a Nomina entity, not an id, alongside the employee, the sucursal and a
        /// mostrarTerminados flag.
        /// </summary>
        List<Prestamo> listadoPrestamos(long idEmpleado, long idSucursal, Nomina nomina, bool mostrarTerminados, TipoConexion tipoConexion);
        MovimientoPrestamo obtenerMovimientosPorIds(long idPrestamo, long idMovimientoPrestamo, TipoConexion sERVIDORLOCAL);
        Prestamo prestamoPorId(long idPrestamo, TipoConexion tipoConexion);
        bool procesarMovimiento(MovimientoPrestamo movimientoPrestamo, TipoConexion tipoConexion);
        /// <summary>
        /// Takes several prestamo ids in one call plus the user name, and takes no TipoConexion.
        /// </summary>
        bool terminarPrestamos(List<long> idsPrestamoTerminar, string usuarioTerminado);
    }
}
