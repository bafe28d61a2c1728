using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioSaldoFavor : IRepositorioSaldoFavor
    {
        public SaldoFavor buscarSaldoCliente(long idCliente, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(SaldoFavor saldoFavor, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(SaldoFavor saldoFavor, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimiento(MovimientosSaldoFavor movimientosSaldoFavor, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public MovimientosSaldoFavor movimientoSaldoFavorPorId(long idMovimientoSaldoFavor, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public SaldoFavor saldoFavorPorId(long idSaldoFavor, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
