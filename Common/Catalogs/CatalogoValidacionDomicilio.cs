/*
 * Data-only row linking a domicilio id to a persona id, with nombre and domicilio strings.
 */
namespace Common.Catalogs
{
    public class CatalogoValidacionDomicilio
    {
        public long idDomicilio { get; set; }
        public long idPersona { get; set; }
        public string nombre { get; set; }
        public string domicilio { get; set; }
    }
}
