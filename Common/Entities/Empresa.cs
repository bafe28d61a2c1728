/*
 * Data-only pair of a numeric id and a description string.
 */
namespace Common.Entities
{
    public class Empresa
    {
        public long idEmpresa { get; set; }
        public string descripcion { get; set; }
    }
}
