/*
 * Data-only record. Only persona is created on construction, so datosFiscales, movimientoSucursal
 * and empleadoCliente stay null until assigned; aplicaCredito and altaEmpleadoCliente start false.
 */
namespace Common.Entities
{
    public class Cliente
    {
        public DatosFiscales datosFiscales { get; set; }
        public long idCliente { get; set; }
        public Persona persona { get; set; } = new Persona();
        public bool aplicaCredito { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public long idEmpleado { get; set; }
        public bool altaEmpleadoCliente { get; set; }
        public Empleado empleadoCliente { get; set; }
        public string telefono { get; set; }
    }
}
