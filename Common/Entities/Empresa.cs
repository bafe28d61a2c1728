namespace Common.Entities
{
    public class Empresa
    {
        public long idEmpresa { get; set; }
    }
}
