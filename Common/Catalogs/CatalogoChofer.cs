/*
 * Holds an employee id and a name as one entry of a catalog.
 */
namespace Common.Catalogs
{
    public class CatalogoChofer
    {
        public long idEmpleado { get; set; }
        public string nombre { get; set; }
    }
}
