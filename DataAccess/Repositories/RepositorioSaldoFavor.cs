/*
 * Persists customer credit balances and their movements. A customer's current balance is the
 * SaldoFavor row with the highest id, returned with its movements in id order.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioSaldoFavor : RepositorioBase, IRepositorioSaldoFavor
    {
        public long entityAdd(SaldoFavor saldoFavor, TipoConexion tipoConexion)
        {
            return agregar(saldoFavor, tipoConexion);
        }

        public long entityUpdate(SaldoFavor saldoFavor, TipoConexion tipoConexion)
        {
            return actualizar(saldoFavor, tipoConexion);
        }

        public SaldoFavor buscarSaldoCliente(long idCliente, TipoConexion tipoConexion)
        {
            // Descending id order makes leerPrimero pick the most recent balance. Movements are
            // loaded only when a balance exists; otherwise null is returned.
            var saldoFavor = leerPrimero<SaldoFavor>("SELECT * FROM SaldoFavor WHERE idCliente = @idCliente ORDER BY idSaldoFavor DESC", new { idCliente }, tipoConexion);
            if (saldoFavor != null)
                saldoFavor.movimientos = leer<MovimientosSaldoFavor>("SELECT * FROM MovimientoSaldoFavor WHERE idSaldoFavor = @idSaldoFavor ORDER BY idMovimientoSaldoFavor",
                    new { saldoFavor.idSaldoFavor }, tipoConexion);
            return saldoFavor;
        }

        public int guardarMovimiento(MovimientosSaldoFavor movimientosSaldoFavor, TipoConexion tipoConexion)
        {
            // The table is named explicitly because it is MovimientoSaldoFavor while the class is
            // MovimientosSaldoFavor. Any positive result from agregar is reported as 1, anything
            // else as 0.
            return agregar(movimientosSaldoFavor, tipoConexion, "MovimientoSaldoFavor") > 0 ? 1 : 0;
        }

        public SaldoFavor saldoFavorPorId(long idSaldoFavor, TipoConexion tipoConexion)
        {
            // These lookups by id load the row only; saldoFavorPorId does not fill movimientos.
            return leerPrimero<SaldoFavor>("SELECT * FROM SaldoFavor WHERE idSaldoFavor = @idSaldoFavor", new { idSaldoFavor }, tipoConexion);
        }

        public MovimientosSaldoFavor movimientoSaldoFavorPorId(long idMovimientoSaldoFavor, TipoConexion tipoConexion)
        {
            return leerPrimero<MovimientosSaldoFavor>("SELECT * FROM MovimientoSaldoFavor WHERE idMovimientoSaldoFavor = @idMovimientoSaldoFavor", new { idMovimientoSaldoFavor }, tipoConexion);
        }
    }
}
