/*
 * Branch identified by idSucursal with a descriptive name.
 */
namespace Common.Entities
{
    public class Sucursal
    {
        public long idSucursal { get; set; }
        public string descripcion { get; set; }
    }
}
