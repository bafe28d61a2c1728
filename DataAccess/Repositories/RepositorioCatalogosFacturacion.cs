/*
 * Reads the invoicing catalogs through one generic helper that takes the table name from the
 * entity type. It also looks up a postal code and a branch's issuer and inserts postal-code
 * colonies. Each catalog method passes its combo flag and an optional filter to the helper. Of all
 * the methods, only codigoPostalPorId and the insert take a connection type.
 */
using Common.FacturacionCommon;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioCatalogosFacturacion : RepositorioBase, IRepositorioCatalogosFacturacion
    {
        /// <summary>
        /// Lee el catálogo SAT de la tabla de la entidad; para un combo agrega al inicio la opción "SELECCIONE".
        /// </summary>
        List<T> catalogo<T>(bool esCombo, string filtro = "1 = 1", object parametros = null) where T : new()
        {
            // The table must have the same name as the type. The default filter 1 = 1 keeps all
            // rows, and rows come sorted by descripcion.
            var lista = leer<T>("SELECT * FROM " + typeof(T).Name + " WHERE " + filtro + " ORDER BY descripcion", parametros);
            if (esCombo)
            {
                // T needs a settable descripcion property; without one, GetProperty returns null
                // and the SetValue call throws NullReferenceException. The placeholder's other
                // properties keep their defaults.
                var seleccione = new T();
                typeof(T).GetProperty("descripcion").SetValue(seleccione, "SELECCIONE");
                lista.Insert(0, seleccione);
            }
            return lista;
        }

        public IEnumerable<CfdiCodigoPostal> catalogoColoniasCodigoPostal(bool esCombo, string codigoPostal)
        {
            // Returns only the colonies of the given postal code.
            return catalogo<CfdiCodigoPostal>(esCombo, "codigoPostal = @codigoPostal", new { codigoPostal });
        }

        public IEnumerable<CfdiExportacion> catalogoExportacion(bool esCombo)
        {
            return catalogo<CfdiExportacion>(esCombo);
        }

        public IEnumerable<CfdiFormaPago> catalogoFormaPago(bool esCombo)
        {
            return catalogo<CfdiFormaPago>(esCombo);
        }

        public IEnumerable<CfdiImpuesto> catalogoImpuesto(bool esCombo)
        {
            return catalogo<CfdiImpuesto>(esCombo);
        }

        public IEnumerable<CfdiMetodoPago> catalogoMetodoPago(bool esCombo)
        {
            return catalogo<CfdiMetodoPago>(esCombo);
        }

        public IEnumerable<CfdiMoneda> catalogoMoneda(bool esCombo)
        {
            return catalogo<CfdiMoneda>(esCombo);
        }

        public IEnumerable<CfdiMotivoCancelacion> catalogoMotivoCancelacion(bool esCombo)
        {
            return catalogo<CfdiMotivoCancelacion>(esCombo);
        }

        public IEnumerable<CfdiObjetoImpuesto> catalogoObjetoImpuesto(bool esCombo)
        {
            return catalogo<CfdiObjetoImpuesto>(esCombo);
        }

        public IEnumerable<CfdiRegimen> catalogoRegimenFiscal(bool esCombo)
        {
            return catalogo<CfdiRegimen>(esCombo);
        }

        public IEnumerable<CfdiTasaCuota> catalogoTasaCuota(bool esCombo, string impuesto, string factor)
        {
            // Filters by both tax and factor type, so the rates offered depend on both choices.
            return catalogo<CfdiTasaCuota>(esCombo, "impuesto = @impuesto AND factor = @factor", new { impuesto, factor });
        }

        public IEnumerable<CfdiTipoComprobante> catalogoTipoComprobante(bool esCombo)
        {
            return catalogo<CfdiTipoComprobante>(esCombo);
        }

        public IEnumerable<CfdiTipoFactor> catalogoTipoFactor(bool esCombo)
        {
            return catalogo<CfdiTipoFactor>(esCombo);
        }

        public IEnumerable<CfdiUnidad> catalogoUnidad(bool esCombo)
        {
            return catalogo<CfdiUnidad>(esCombo);
        }

        public IEnumerable<CfdiUso> catalogoUsoCfdi(bool esCombo)
        {
            return catalogo<CfdiUso>(esCombo);
        }

        public CfdiCodigoPostal codigoPostalPorId(long idCodigoPostal, TipoConexion tipoConexion)
        {
            return leerPrimero<CfdiCodigoPostal>("SELECT * FROM CfdiCodigoPostal WHERE idCodigoPostal = @idCodigoPostal", new { idCodigoPostal }, tipoConexion);
        }

        public CfdiEmisor emisorCfdi(long idSucursal)
        {
            // Returns the first issuer row of the branch.
            return leerPrimero<CfdiEmisor>("SELECT * FROM CfdiEmisor WHERE idSucursal = @idSucursal", new { idSucursal });
        }

        public long guardarColoniaContpaqi(CfdiCodigoPostal cfdiCodigoPostal, TipoConexion tipoConexion)
        {
            // agregar is always called. If the entity already had a key, that key is returned
            // unchanged; otherwise the new key is stored on the entity and returned. For example,
            // idCodigoPostal 0 and a new key of 57 leave the entity holding 57 and return 57.
            long id = agregar(cfdiCodigoPostal, tipoConexion);
            return cfdiCodigoPostal.idCodigoPostal > 0 ? cfdiCodigoPostal.idCodigoPostal : (cfdiCodigoPostal.idCodigoPostal = id);
        }
    }
}
