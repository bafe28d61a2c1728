using System;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioCredito : IRepositorioCredito
    {
        public long actualizarMovimiento(MovimientosCredito movimientosCredito, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Credito buscarSaldoCliente(long idCliente, DateTime fechaInicio, long idCredito, bool porIdCredito, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityAdd(Credito credito, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityUpdate(Credito credito, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long guardarMovimiento(MovimientosCredito movimientosCredito, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public MovimientosCredito obtenerMovimientoCreditoPorId(long idMovimientoCredito, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long procesarAbonoCredito(Credito credito, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
