namespace Common.Entities
{
    public class ValidarEnvioSucursal
    {
        public int idEnvioValidacion { get; set; }
        public int idEnvioProductosValidacion { get; set; }
        public long idElemento { get; set; }
    }
}
