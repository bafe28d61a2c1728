/*
 * Data-only row with a date and a description; movimientoSucursal is created on construction.
 */
using System;

namespace Common.Entities
{
    public class DiaFestivo
    {
        public long idDiaFestivo { get; set; }
        public DateTime fecha { get; set; }
        public string descripcion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
    }
}
