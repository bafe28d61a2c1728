namespace Common.Entities
{
    public class Ciudad
    {
        public int idCiudad { get; set; }
        public string descripcion { get; set; }
    }
}
