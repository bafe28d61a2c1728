namespace Common.Catalogs
{
    public class CatalogoEmpresasContpaq
    {
        public int idEmpresa { get; set; }
        public string empresa { get; set; }
        public string ruta { get; set; }
    }
}
