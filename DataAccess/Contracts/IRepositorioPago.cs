/*
 * Defines payments against elements, consolidated payments, despagos and the monto disponible for
 * retiros. An element is addressed by idElemento, an Elemento value and a consecutivo. The retiro
 * members ajustarMontoDisponibleRetiro, montoDisponibleRetiro and usuariosAjusteRetiro take no
 * TipoConexion; every other member does.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioPago
    {
        double ajustarMontoDisponibleRetiro(DateTime fechaRetiro, string usuarioCreacion, double montoAjuste);
        DataTable buscarPagoConsolidado(long idElemento, TipoConexion tipoConexion);
        /// <summary>
        /// despago is overloaded. Passing a Despago returns an int, while passing a long id returns
        /// a Despago.
        /// </summary>
        int despago(Despago despago, TipoConexion tipoConexion);
        Despago despago(long idDespago, TipoConexion tipoConexion);
        bool elementoPagado(long idElemento, Elemento elemento, int consecutivoElemento, TipoConexion tipoConexion);
        void eliminarPago(long idElemento, Elemento elemento, int consecutivo, long idSucursal, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the same element triple and idSucursal as eliminarPago, plus idPagoConsolidado and
        /// totalElemento.
        /// </summary>
        void eliminarPagoConsolidado(long idElemento, Elemento elemento, int consecutivo, long idSucursal, long idPagoConsolidado, double totalElemento, TipoConexion tipoConexion);
        double montoDisponibleRetiro(DateTime fechaRetiro, string usuarioCreacion);
        bool pagar(IEnumerable<Pago> pagos, TipoConexion tipoConexion);
        long pagoConsolidado(List<PagoConsolidado> elementosPagar, TipoConexion tipoConexion);
        DataTable pagosElemento(long idElemento, TipoConexion tipoConexion);
        DataTable usuariosAjusteRetiro(DateTime fechaRetiro);
    }
}
