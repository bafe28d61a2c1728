namespace Common.Entities
{
    public class Sucursal
    {
        public int idSucursal { get; set; }
        public string descripcion { get; set; }
    }
}
