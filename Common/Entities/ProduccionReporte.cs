/*
 * Flattened production row for reporting, carrying the product's internal code and description in
 * place of its id.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class ProduccionReporte
    {
        public int consecutivo { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public double cantidad { get; set; }
        public DateTime fecha { get; set; }
        public EstatusOrden estatus { get; set; }
    }
}
