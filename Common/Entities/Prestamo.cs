using Common.ValueObjects;
using System.Collections.Generic;
using System;

namespace Common.Entities
{
    public class Prestamo
    {
        public long idPrestamo { get; set; }
        public List<MovimientoPrestamo> movimientos { get; set; }
        public Empleado empleado { get; set; }
        public EstatusPrestamo estatus { get; set; }
        public DateTime fechaFin { get; set; }
        public bool soloActualizarEstatus { get; set; }
    }
}
