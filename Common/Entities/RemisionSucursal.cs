/*
 * Flattened remission row by branch and client ids, with consecutive, date, total and an int
 * status.
 */
using System;

namespace Common.Entities
{
    public class RemisionSucursal
    {
        public long idRemision { get; set; }
        public int consecutivo { get; set; }
        public long idSucursal { get; set; }
        public long idCliente { get; set; }
        public DateTime fechaCreacion { get; set; }
        public double total { get; set; }
        public int estatus { get; set; }
    }
}
