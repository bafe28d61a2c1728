/*
 * Reads the CFDI catalogs (voucher types, payment forms and methods, currency, regime, use,
 * cancellation reasons, export, tax object, units, taxes, factor types, rates and postal-code
 * colonies) and the emitter of a branch. These reads pass only their filters and never
 * tipoConexion. It also writes colonies. guardarColoniaContpaqi inserts a new colony and then
 * records a branch movement pointing at it. guardaMigradoDescargado inserts a downloaded colony if
 * it is missing and records its movement on a connection chosen from the movement status.
 */
using Common.Enums;
namespace Domain.Models
{
    using DataAccess.Contracts;
    using DataAccess.Repositories;
    using Common.Entities;
    using Common.FacturacionCommon;
    using System;
    using System.Collections.Generic;
    using Common.ValueObjects;

    public class CatalogosFacturacionModelo : ModoConexion
    {
        /// <summary>
        /// Created in the constructor and shared by every method of the instance.
        /// </summary>
        private IRepositorioCatalogosFacturacion repositorioCatalogosFacturacion;

        public CatalogosFacturacionModelo()
        {
            repositorioCatalogosFacturacion = new RepositorioCatalogosFacturacion();
        }
        /// <summary>
        /// esCombo is forwarded unchanged to every catalog read; the repository decides what it
        /// changes in the list.
        /// </summary>
        public IEnumerable<CfdiTipoComprobante> catalogoTipoComprobante(bool esCombo)
        {
            return repositorioCatalogosFacturacion.catalogoTipoComprobante(esCombo);
        }
        public IEnumerable<CfdiFormaPago> catalogoFormaPago(bool esCombo)
        {
            return repositorioCatalogosFacturacion.catalogoFormaPago(esCombo);
        }
        public IEnumerable<CfdiMetodoPago> catalogoMetodoPago(bool esCombo)
        {
            return repositorioCatalogosFacturacion.catalogoMetodoPago(esCombo);
        }
        public IEnumerable<CfdiMoneda> catalogoMoneda(bool esCombo)
        {
            return repositorioCatalogosFacturacion.catalogoMoneda(esCombo);
        }
        public IEnumerable<CfdiRegimen> catalogoRegimenFiscal(bool esCombo)
        {
            return repositorioCatalogosFacturacion.catalogoRegimenFiscal(esCombo);
        }
        public IEnumerable<CfdiUso> catalogoUsoCfdi(bool esCombo)
        {
            return repositorioCatalogosFacturacion.catalogoUsoCfdi(esCombo);
        }
        /// <summary>
        /// Returns the emitter for the given branch id; no connection type is passed.
        /// </summary>
        public CfdiEmisor emisorCfdi(long idSucursal)
        {
            return repositorioCatalogosFacturacion.emisorCfdi(idSucursal);
        }
        public IEnumerable<CfdiMotivoCancelacion> catalogoMotivoCancelacion(Boolean esCombo)
        {
            return repositorioCatalogosFacturacion.catalogoMotivoCancelacion(esCombo);
        }
        public IEnumerable<CfdiExportacion> catalogoExportacion(Boolean esCombo)
        {
            return repositorioCatalogosFacturacion.catalogoExportacion(esCombo);
        }
        public IEnumerable<CfdiObjetoImpuesto> catalogoObjetoImpuesto(Boolean esCombo)
        {
            return repositorioCatalogosFacturacion.catalogoObjetoImpuesto(esCombo);
        }
        public IEnumerable<CfdiUnidad> catalogoUnidad(Boolean esCombo)
        {
            return repositorioCatalogosFacturacion.catalogoUnidad(esCombo);
        }
        public IEnumerable<CfdiImpuesto> catalogoImpuesto(Boolean esCombo)
        {
            return repositorioCatalogosFacturacion.catalogoImpuesto(esCombo);
        }
        public IEnumerable<CfdiTipoFactor> catalogoTipoFactor(Boolean esCombo)
        {
            return repositorioCatalogosFacturacion.catalogoTipoFactor(esCombo);
        }
        /// <summary>
        /// The rate/quota list is narrowed by the tax and factor strings passed through as given.
        /// </summary>
        public IEnumerable<CfdiTasaCuota> catalogoTasaCuota(Boolean esCombo, String impuesto, String factor)
        {
            return repositorioCatalogosFacturacion.catalogoTasaCuota(esCombo, impuesto, factor);
        }

        public IEnumerable<CfdiCodigoPostal> catalogoColoniasCodigoPostal(Boolean esCombo, String codigoPostal)
        {
            return repositorioCatalogosFacturacion.catalogoColoniasCodigoPostal(esCombo, codigoPostal);
        }

        /// <summary>
        /// Only records with idCodigoPostal 0 are inserted. An existing record is not updated, and
        /// the method returns 0 for it.
        /// </summary>
        public long guardarColoniaContpaqi(CfdiCodigoPostal cfdiCodigoPostal)
        {
            long idColonia = 0;

            if (cfdiCodigoPostal.idCodigoPostal == 0)
            {
                idColonia = repositorioCatalogosFacturacion.guardarColoniaContpaqi(cfdiCodigoPostal, this.tipoConexion);

                // The branch movement is recorded only when the insert reported a positive id.
                // That id is written into idEntidad so the movement refers to the stored colony.
                if (idColonia > 0)
                {
                    cfdiCodigoPostal.movimientoSucursal.idEntidad = idColonia;
                    // A fresh MovimientoSucursalModelo is used, so this instance's tipoConexion is
                    // not passed on to the movement.
                    new MovimientoSucursalModelo().guardar(cfdiCodigoPostal.movimientoSucursal);
                }
            }
            return idColonia;
        }

        /// <summary>
        /// Reads by id over tipoConexion, unlike the catalog reads above.
        /// </summary>
        public CfdiCodigoPostal codigoPostalPorId(long idCodigoPostal)
        {
            return repositorioCatalogosFacturacion.codigoPostalPorId(idCodigoPostal, this.tipoConexion);
        }

        public void guardaMigradoDescargado(CfdiCodigoPostal cfdiCodigoPostal, TipoMovimiento tipoMovimiento)
        {
            // Only crearMigradoDescarga may insert; any other movement type goes straight to
            // saving the movement.
            if (tipoMovimiento.Equals(TipoMovimiento.crearMigradoDescarga))
            {
                CfdiCodigoPostal codigoLocal = codigoPostalPorId(cfdiCodigoPostal.idCodigoPostal);
                // A colony already found by id is not inserted again; the lookup and insert both
                // use this instance's tipoConexion.
                if (codigoLocal == null)
                {
                    this.repositorioCatalogosFacturacion.guardarColoniaContpaqi(cfdiCodigoPostal, this.tipoConexion);
                }
            }
            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            // A movement whose status is ESTATUS_POR_SINCRONIZAR is saved locally, and any other
            // status is saved remotely. movimientoSucursal must not be null.
            movimientoSucursalModelo.tipoConexion = cfdiCodigoPostal.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR ? TipoConexion.local : TipoConexion.remota;
            // The movement is saved for every movement type, even when no colony was inserted.
            movimientoSucursalModelo.guardar(cfdiCodigoPostal.movimientoSucursal);
        }
    }
}
