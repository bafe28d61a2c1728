/*
 * Declares the repository contract for Consumo records, their MovimientoConsumo rows and their
 * ProductoConsumo lines. A Consumo can be found by id or by consecutivo. Movements can be saved
 * one at a time, saved in bulk from the Consumo, processed, or deleted in full or by
 * EstatusMovimientoPrestamoAhorro. Most members take a TipoConexion, but terminarConsumos takes
 * only the ids and the user name.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioConsumo
    {
        long actualizarMovimiento(MovimientoConsumo movimientoConsumo, TipoConexion tipoConexion);
        Consumo consumoPorConsecutivo(int consecutivo, TipoConexion tipoConexion);
        Consumo consumoPorId(long idConsumo, TipoConexion tipoConexion);
        void eliminarMovimientos(long idConsumo, TipoConexion tipoConexion);
        /// <summary>
        /// Deletes by status and returns a bool, while eliminarMovimientos deletes by id alone and
        /// returns void.
        /// </summary>
        bool eliminarMovimientosporEstatus(long idConsumo, EstatusMovimientoPrestamoAhorro estatus, TipoConexion tipoConexion);
        long entityAdd(Consumo consumo, TipoConexion tipoConexion);
        long entityUpdate(Consumo consumo, TipoConexion tipoConexion);
        long guardarMovimiento(MovimientoConsumo movimientoConsumo, TipoConexion tipoConexion);
        bool guardarMovimientos(Consumo consumo, TipoConexion tipoConexion);
        /// <summary>
        /// The connection parameter is named mySQL; it is an ordinary TipoConexion argument.
        /// </summary>
        void guardarProductosConsumo(Consumo consumo, TipoConexion mySQL);
        /// <summary>
        /// Filters by empleado, sucursal, Nomina, a mostrarTerminados flag and a list of
        /// UsuarioConcepto.
        /// </summary>
        List<Consumo> listadoConsumos(long idEmpleado, long idSucursal, Nomina nomina, bool mostrarTerminados, List<UsuarioConcepto> conceptos, TipoConexion tipoConexion);
        MovimientoConsumo obtenerMovimientosPorIds(long idConsumo, long idMovimientoConsumo, TipoConexion tipoConexion);
        bool procesarMovimiento(MovimientoConsumo movimientoConsumo, TipoConexion tipoConexion);
        /// <summary>
        /// Narrows by a codigoConcepto string; the connection parameter is named sQLServer.
        /// </summary>
        List<ProductoConsumo> productosConsumo(long idConsumo, string codigoConcepto, TipoConexion sQLServer);
        /// <summary>
        /// Takes a list of consumo ids and the user name, with no TipoConexion, and returns a bool.
        /// </summary>
        bool terminarConsumos(List<long> idsConsumoTerminar, string usuarioTerminado);
    }
}
