/*
 * Data-only record. Its productos list is created empty; the dates start at DateTime.MinValue, and
 * estatus and estatusFinanciero start at their default values. It points to the source element
 * through elemento, idElemento, consecutivoElemento and fechaElemento, and has its own consecutivo
 * and folio.
 */
using System.Collections.Generic;
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class Devolucion
    {
        public DateTime fechaModificacion { get; set; }
        public EstatusMovimientoFinanciero estatusFinanciero { get; set; }
        public string comentariosEstatus { get; set; }
        public string usuarioModificacion { get; set; }
        public long idElemento { get; set; }
        public double monto { get; set; }
        public EstatusVentas estatus { get; set; }
        public TipoElemento elemento { get; set; }
        public int consecutivoElemento { get; set; }
        public DateTime fechaElemento { get; set; }
        public int consecutivo { get; set; }
        public DateTime fechaCreacion { get; set; }
        public long idDevolucion { get; set; }
        public int folio { get; set; }
        public List<ProductoDevolucion> productos { get; set; } = new List<ProductoDevolucion>();
    }
}
