using System;
using System.Collections.Generic;
using System.Data;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioPago : IRepositorioPago
    {
        public double ajustarMontoDisponibleRetiro(DateTime fechaRetiro, string usuarioCreacion, double montoAjuste)
        {
            throw new NotImplementedException();
        }

        public DataTable buscarPagoConsolidado(long idElemento, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int despago(Despago despago, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Despago despago(long idDespago, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public bool elementoPagado(long idElemento, Elemento elemento, int consecutivoElemento, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public void eliminarPago(long idElemento, Elemento elemento, int consecutivo, long idSucursal, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public void eliminarPagoConsolidado(long idElemento, Elemento elemento, int consecutivo, long idSucursal, long idPagoConsolidado, double totalElemento, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public double montoDisponibleRetiro(DateTime fechaRetiro, string usuarioCreacion)
        {
            throw new NotImplementedException();
        }

        public bool pagar(IEnumerable<Pago> pagos, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long pagoConsolidado(List<PagoConsolidado> elementosPagar, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public DataTable pagosElemento(long idElemento, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public DataTable usuariosAjusteRetiro(DateTime fechaRetiro)
        {
            throw new NotImplementedException();
        }
    }
}
