/*
 * Defines access to a client's SaldoFavor balance and its MovimientosSaldoFavor entries, and every
 * member takes a TipoConexion. buscarSaldoCliente finds a balance by idCliente rather than by the
 * balance's own id.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioSaldoFavor
    {
        SaldoFavor buscarSaldoCliente(long idCliente, TipoConexion tipoConexion);
        long entityAdd(SaldoFavor saldoFavor, TipoConexion tipoConexion);
        long entityUpdate(SaldoFavor saldoFavor, TipoConexion tipoConexion);
        int guardarMovimiento(MovimientosSaldoFavor movimientosSaldoFavor, TipoConexion tipoConexion);
        MovimientosSaldoFavor movimientoSaldoFavorPorId(long idMovimientoSaldoFavor, TipoConexion tipoConexion);
        SaldoFavor saldoFavorPorId(long idSaldoFavor, TipoConexion tipoConexion);
    }
}
