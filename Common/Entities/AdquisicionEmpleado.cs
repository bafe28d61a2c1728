namespace Common.Entities
{
    public class AdquisicionEmpleado
    {
        public int idAdquisicionEmpleado { get; set; }
    }
}
