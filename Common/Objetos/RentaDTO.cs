/*
 * Identifies a rental by its id and consecutive number.
 */
namespace Common.Objetos
{
    public class RentaDTO
    {
        public long idRenta { get; set; }
        public int consecutivo { get; set; }
    }
}
