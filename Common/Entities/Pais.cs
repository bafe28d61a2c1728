/*
 * Country catalog row with description and nationality text.
 */
namespace Common.Entities
{
    public class Pais
    {
        public long idPais { get; set; }
        public string descripcion { get; set; }
        public string nacionalidad { get; set; }
    }
}
