/*
 * Declares read access to the CFDI catalogs. Most members take only an esCombo flag and no
 * TipoConexion. codigoPostalPorId and guardarColoniaContpaqi are the only members that take a
 * connection, and guardarColoniaContpaqi is the only write.
 */
using System.Collections.Generic;
using Common.FacturacionCommon;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCatalogosFacturacion
    {
        /// <summary>
        /// Filters by a postal code string as well as the esCombo flag.
        /// </summary>
        IEnumerable<CfdiCodigoPostal> catalogoColoniasCodigoPostal(bool esCombo, string codigoPostal);
        IEnumerable<CfdiExportacion> catalogoExportacion(bool esCombo);
        IEnumerable<CfdiFormaPago> catalogoFormaPago(bool esCombo);
        IEnumerable<CfdiImpuesto> catalogoImpuesto(bool esCombo);
        IEnumerable<CfdiMetodoPago> catalogoMetodoPago(bool esCombo);
        IEnumerable<CfdiMoneda> catalogoMoneda(bool esCombo);
        IEnumerable<CfdiMotivoCancelacion> catalogoMotivoCancelacion(bool esCombo);
        IEnumerable<CfdiObjetoImpuesto> catalogoObjetoImpuesto(bool esCombo);
        IEnumerable<CfdiRegimen> catalogoRegimenFiscal(bool esCombo);
        /// <summary>
        /// Filtered by both an impuesto string and a factor string as well as esCombo.
        /// </summary>
        IEnumerable<CfdiTasaCuota> catalogoTasaCuota(bool esCombo, string impuesto, string factor);
        IEnumerable<CfdiTipoComprobante> catalogoTipoComprobante(bool esCombo);
        IEnumerable<CfdiTipoFactor> catalogoTipoFactor(bool esCombo);
        IEnumerable<CfdiUnidad> catalogoUnidad(bool esCombo);
        IEnumerable<CfdiUso> catalogoUsoCfdi(bool esCombo);
        CfdiCodigoPostal codigoPostalPorId(long idCodigoPostal, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a sucursal id with no connection and returns one CfdiEmisor.
        /// </summary>
        CfdiEmisor emisorCfdi(long idSucursal);
        long guardarColoniaContpaqi(CfdiCodigoPostal cfdiCodigoPostal, TipoConexion tipoConexion);
    }
}
