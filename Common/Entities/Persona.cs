namespace Common.Entities
{
    public class Persona
    {
        public int idPersona { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public Domicilio domicilios { get; set; }
        public string nombre { get; set; }
        public string apellidoPaterno { get; set; }
        public string apellidoMaterno { get; set; }
    }
}
