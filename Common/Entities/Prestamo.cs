/*
 * Employee loan at a branch with amount, status, date range, modification audit and its scheduled
 * MovimientoPrestamo charges.
 */
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class Prestamo
    {
        public long idPrestamo { get; set; }
        /// <summary>
        /// empleado, sucursal and movimientos are created at construction, so a new loan starts
        /// with blank nested objects and an empty charge list.
        /// </summary>
        public Empleado empleado { get; set; } = new Empleado();
        public Sucursal sucursal { get; set; } = new Sucursal();
        public double monto { get; set; }
        public EstatusPrestamo estatus { get; set; }
        public DateTime fechaInicio { get; set; }
        public DateTime fechaFin { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public List<MovimientoPrestamo> movimientos { get; set; } = new List<MovimientoPrestamo>();
        public bool soloActualizarEstatus { get; set; }
    }
}
