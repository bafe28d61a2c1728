/*
 * Stores customer credits and their movements through the RepositorioBase helpers; credits go to
 * their default table and movements to MovimientoCredito. buscarSaldoCliente returns one credit
 * with the movements from a start date, guardarMovimiento updates or inserts a movement, and
 * procesarAbonoCredito marks chosen movements processed and adds the payments to the credit's
 * balance.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioCredito : RepositorioBase, IRepositorioCredito
    {
        const string tablaMovimiento = "MovimientoCredito";

        public long entityAdd(Credito credito, TipoConexion tipoConexion)
        {
            return agregar(credito, tipoConexion);
        }

        public long entityUpdate(Credito credito, TipoConexion tipoConexion)
        {
            return actualizar(credito, tipoConexion);
        }

        public Credito buscarSaldoCliente(long idCliente, DateTime fechaInicio, long idCredito, bool porIdCredito, TipoConexion tipoConexion)
        {
            // With porIdCredito the credit is picked by its id; otherwise the customer's newest
            // credit (highest idCredito) is taken. Both ids are bound, but only one appears in the
            // SQL.
            var credito = leerPrimero<Credito>("SELECT * FROM Credito WHERE " + (porIdCredito ? "idCredito = @idCredito" : "idCliente = @idCliente") + " ORDER BY idCredito DESC",
                new { idCliente, idCredito }, tipoConexion);
            // Movements load only when a credit is found; otherwise null is returned and no second
            // query runs.
            if (credito != null)
                credito.movimientos = leer<MovimientosCredito>("SELECT * FROM MovimientoCredito WHERE idCredito = @idCredito AND fechaCreacion >= @fechaInicio ORDER BY idMovimientoCredito",
                    new { credito.idCredito, fechaInicio }, tipoConexion);
            return credito;
        }

        public long guardarMovimiento(MovimientosCredito movimientosCredito, TipoConexion tipoConexion)
        {
            // An id above 0 is updated first, and its id is returned if that update gives a value
            // above 0; if the id is 0 or the update gives 0 or less, the movement is inserted.
            // Example: id 12 updated returns 12, and id 0 returns whatever agregar gives.
            return movimientosCredito.idMovimientoCredito > 0 && actualizarMovimiento(movimientosCredito, tipoConexion) > 0
                ? movimientosCredito.idMovimientoCredito : agregar(movimientosCredito, tipoConexion, tablaMovimiento);
        }

        public long actualizarMovimiento(MovimientosCredito movimientosCredito, TipoConexion tipoConexion)
        {
            return actualizar(movimientosCredito, tipoConexion, tablaMovimiento);
        }

        public MovimientosCredito obtenerMovimientoCreditoPorId(long idMovimientoCredito, TipoConexion tipoConexion)
        {
            return leerPrimero<MovimientosCredito>("SELECT * FROM MovimientoCredito WHERE idMovimientoCredito = @idMovimientoCredito", new { idMovimientoCredito }, tipoConexion);
        }

        /// <summary>
        /// Marca como procesados los movimientos a pagar y suma lo abonado al crédito actual (negativo mientras el cliente debe).
        /// </summary>
        public long procesarAbonoCredito(Credito credito, TipoConexion tipoConexion)
        {
            // Only movements listed in creditosProcesar that belong to this credit are marked, and
            // this count is what the method returns.
            long procesados = ejecutar("UPDATE MovimientoCredito SET procesado = 1 WHERE idCredito = @idCredito AND idMovimientoCredito IN @creditosProcesar",
                new { credito.idCredito, credito.creditosProcesar }, tipoConexion);
            // The abono is the sum of the pagos amounts: pagos of 100 and 50 add 150 to
            // creditoActual. pagos must be non-null, or Sum throws before this update runs, after
            // the first update has already been executed.
            ejecutar("UPDATE Credito SET creditoActual = creditoActual + @abono WHERE idCredito = @idCredito",
                new { credito.idCredito, abono = credito.pagos.Sum(p => p.monto) }, tipoConexion);
            return procesados;
        }
    }
}
