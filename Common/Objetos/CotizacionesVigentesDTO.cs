/*
 * Carries a remission id, quote number, creation date and double total.
 */
using System;

namespace Common.Objetos
{
    public class CotizacionesVigentesDTO
    {
        public long idRemision { get; set; }
        public int numeroCotizacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public double total { get; set; }
    }
}
