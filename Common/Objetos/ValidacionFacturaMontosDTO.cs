namespace Common.Objetos
{
    public class ValidacionFacturaMontosDTO
    {
        public int cuantosProductos { get; set; }
    }
}
