namespace Common.Catalogs
{
    public class CatalogoEmpleado
    {
        public long idEmpleado { get; set; }
        public double sueldo { get; set; }
    }
}
