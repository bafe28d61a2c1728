/*
 * Product master record: codes, description, CFDI unit, sale and purchase prices, weight, barcode,
 * active flag, per-branch stock data and a movement record.
 */
using Common.FacturacionCommon;
using System;

namespace Common.Entities
{
    public class Producto
    {
        public double cantidadVenta { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public CfdiUnidad unidad { get; set; }
        public string codigoFiscal { get; set; }
        public long idProducto { get; set; }
        /// <summary>
        /// productoSucursal and movimientoSucursal have no initializer, so both are null until
        /// assigned, unlike the eager movement records on several other entities.
        /// </summary>
        public ProductoSucursal productoSucursal { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public double precioVenta { get; set; }
        public double precioCompra { get; set; }
        public DateTime fechaModificacion { get; set; }
        public double peso { get; set; }
        public string codigoBarra { get; set; }
        public bool activo { get; set; }
        public string CODIGO_MODELO { get { return "9"; } }
    }
}
