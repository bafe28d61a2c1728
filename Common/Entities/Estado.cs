/*
 * Id and description plus the parent idPais, with no logic.
 */
namespace Common.Entities
{
    public class Estado
    {
        public long idEstado { get; set; }
        public string descripcion { get; set; }
        public long idPais { get; set; }
    }
}
