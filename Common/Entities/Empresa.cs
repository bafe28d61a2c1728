namespace Common.Entities
{
    public class Empresa
    {
        public int idEmpresa { get; set; }
    }
}
