namespace Common.Entities
{
    public class AdquisicionEmpleado
    {
        public long idAdquisicionEmpleado { get; set; }
    }
}
