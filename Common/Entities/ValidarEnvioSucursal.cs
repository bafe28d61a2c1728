/*
 * Holds three long ids: two validation ids and an idElemento.
 */
namespace Common.Entities
{
    public class ValidarEnvioSucursal
    {
        public long idEnvioValidacion { get; set; }
        public long idEnvioProductosValidacion { get; set; }
        public long idElemento { get; set; }
    }
}
