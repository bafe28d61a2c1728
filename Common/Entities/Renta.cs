/*
 * Rental sale with client, total, consecutive, creation date, EstatusVentas status, print count,
 * paid flag and cancellation reason; cliente has no initializer and stays null until set.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class Renta
    {
        public long idRenta { get; set; }
        public Cliente cliente { get; set; }
        public string motivoCancelacion { get; set; }
        public double total { get; set; }
        public int consecutivo { get; set; }
        public DateTime fechaCreacion { get; set; }
        public EstatusVentas estatus { get; set; }
        public int numeroImpresion { get; set; }
        public bool pagado { get; set; }
    }
}
