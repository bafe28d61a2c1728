using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class Credito
    {
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public Cliente cliente { get; set; }
        public Credito creditoActual { get; set; }
        public List<MovimientosCredito> movimientos { get; set; }
        public int idCredito { get; set; }
        public Credito creditosProcesar { get; set; }
        public IEnumerable<Pago> pagos { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public string CODIGO_MODELO { get; set; }
    }
}
