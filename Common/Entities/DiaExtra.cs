/*
 * Data-only record with empleado created on construction. Its empleadoStr is a separate string
 * that this type does not keep in step with empleado.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class DiaExtra
    {
        public long idDiaExtra { get; set; }
        public Empleado empleado { get; set; } = new Empleado();
        public string empleadoStr { get; set; }
        public DateTime fechaDiaExtra { get; set; }
        public DateTime fechaNomina { get; set; }
        public EstatusDiaExtra estatus { get; set; }
        public double monto { get; set; }
        public string usuarioCorte { get; set; }
        public string comentarios { get; set; }
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Constant "3"; the other CODIGO_MODELO getters return "1", "2" and "4".
        /// </summary>
        public string CODIGO_MODELO { get { return "3"; } }
    }
}
