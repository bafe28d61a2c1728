using Common.ValueObjects;
using System.Collections.Generic;
using System;

namespace Common.Entities
{
    public class Prestamo
    {
        public int idPrestamo { get; set; }
        public IEnumerable<MovimientoPrestamo> movimientos { get; set; }
        public Empleado empleado { get; set; }
        public FlujoPedido estatus { get; set; }
        public DateTime fechaFin { get; set; }
        public bool soloActualizarEstatus { get; set; }
    }
}
