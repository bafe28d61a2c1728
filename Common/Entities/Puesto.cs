/*
 * Job position catalog row with a description.
 */
namespace Common.Entities
{
    public class Puesto
    {
        public long idPuesto { get; set; }
        public string descripcion { get; set; }
    }
}
