/*
 * Record for one employee at one branch, with concept code and text, start and return dates, an
 * amount, comments, status and modifying user; empleado and sucursal start as new objects.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class VacacionesIncapacidad
    {
        public long idVacacionesIncapacidad { get; set; }
        public Empleado empleado { get; set; } = new Empleado();
        public Sucursal sucursal { get; set; } = new Sucursal();
        public string codigoConcepto { get; set; }
        public string concepto { get; set; }
        public DateTime fechaInicio { get; set; }
        public DateTime fechaReincorporacion { get; set; }
        public double monto { get; set; }
        public string comentarios { get; set; }
        public EstatusVacacionesIncapacidades estatus { get; set; }
        public string usuarioModificacion { get; set; }
        public bool soloActualizarEstatus { get; set; }
        /// <summary>
        /// Fixed read-only string with no setter, so every instance returns the same value.
        /// </summary>
        public string CODIGO_MODELO { get { return "13"; } }
    }
}
