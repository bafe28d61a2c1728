/*
 * Data-only row: a numeric id, an empresa name and a ruta string.
 */
namespace Common.Catalogs
{
    public class CatalogoEmpresasContpaq
    {
        public long idEmpresa { get; set; }
        public string empresa { get; set; }
        public string ruta { get; set; }
    }
}
