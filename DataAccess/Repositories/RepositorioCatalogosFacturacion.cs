using Common.FacturacionCommon;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioCatalogosFacturacion : IRepositorioCatalogosFacturacion
    {
        public IEnumerable<CfdiCodigoPostal> catalogoColoniasCodigoPostal(bool esCombo, string codigoPostal)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiExportacion> catalogoExportacion(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiFormaPago> catalogoFormaPago(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiImpuesto> catalogoImpuesto(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiMetodoPago> catalogoMetodoPago(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiMoneda> catalogoMoneda(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiMotivoCancelacion> catalogoMotivoCancelacion(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiObjetoImpuesto> catalogoObjetoImpuesto(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiRegimen> catalogoRegimenFiscal(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiTasaCuota> catalogoTasaCuota(bool esCombo, string impuesto, string factor)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiTipoComprobante> catalogoTipoComprobante(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiTipoFactor> catalogoTipoFactor(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiUnidad> catalogoUnidad(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CfdiUso> catalogoUsoCfdi(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public CfdiCodigoPostal codigoPostalPorId(long idCodigoPostal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public CfdiEmisor emisorCfdi(long idSucursal)
        {
            throw new System.NotImplementedException();
        }

        public long guardarColoniaContpaqi(CfdiCodigoPostal cfdiCodigoPostal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
