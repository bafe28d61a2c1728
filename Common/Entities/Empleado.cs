/*
 * Data-only record. persona, movimientoSucursal and area are created on construction, while puesto
 * and sucursal start null.
 */
namespace Common.Entities
{
    public class Empleado
    {
        public Persona persona { get; set; } = new Persona();
        public long idEmpleado { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
        public Area area { get; set; } = new Area();
        /// <summary>
        /// Constant "4"; Ahorro, Credito and DiaExtra return "1", "2" and "3".
        /// </summary>
        public string CODIGO_MODELO { get { return "4"; } }
        public string codigo { get; set; }
        public double sueldo { get; set; }
        public Common.ValueObjects.EstatusEmpleado estatus { get; set; }
        public Puesto puesto { get; set; }
        public Sucursal sucursal { get; set; }
        public string clavePersonal { get; set; }
    }
}
