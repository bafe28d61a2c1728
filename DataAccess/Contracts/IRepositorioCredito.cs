/*
 * Declares the Credito repository: the credit entity, its MovimientosCredito rows, a saldo lookup
 * and abono processing. Every member takes a TipoConexion.
 */
using System;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCredito
    {
        long actualizarMovimiento(MovimientosCredito movimientosCredito, TipoConexion tipoConexion);
        /// <summary>
        /// Carries both idCliente with fechaInicio and idCredito, with the porIdCredito flag
        /// selecting which key the lookup uses.
        /// </summary>
        Credito buscarSaldoCliente(long idCliente, DateTime fechaInicio, long idCredito, bool porIdCredito, TipoConexion tipoConexion);
        long entityAdd(Credito credito, TipoConexion tipoConexion);
        long entityUpdate(Credito credito, TipoConexion tipoConexion);
        long guardarMovimiento(MovimientosCredito movimientosCredito, TipoConexion tipoConexion);
        MovimientosCredito obtenerMovimientoCreditoPorId(long idMovimientoCredito, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the whole Credito and returns a long.
        /// </summary>
        long procesarAbonoCredito(Credito credito, TipoConexion tipoConexion);
    }
}
