namespace Common.Entities
{
    public class Empleado
    {
        public Persona persona { get; set; }
        public long idEmpleado { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public Area area { get; set; }
        public string CODIGO_MODELO { get { return "4"; } }
        public string codigo { get; set; }
        public double sueldo { get; set; }
    }
}
