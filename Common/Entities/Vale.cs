/*
 * Record with status, status comment and branch, origin enum and id, reference and amount, plus
 * ProductoAlmacen lines that start empty; sucursalEstatus and movimientoSucursal start null.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class Vale
    {
        public DateTime fechaModificacion { get; set; }
        public EstatusMovimientoFinanciero estatus { get; set; }
        public string comentarioEstatus { get; set; }
        public Sucursal sucursalEstatus { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public long idVale { get; set; }
        /// <summary>
        /// Constant with no setter, the same for every instance.
        /// </summary>
        public string CODIGO_MODELO { get { return "12"; } }
        public string referencia { get; set; }
        public long idOrigen { get; set; }
        public OrigenMovimientoFinanciero origen { get; set; }
        public double monto { get; set; }
        public System.Collections.Generic.List<ProductoAlmacen> productosAlmacen { get; set; } = new System.Collections.Generic.List<ProductoAlmacen>();
    }
}
