namespace Common.Objetos
{
    public class RentaDTO
    {
        public int idRenta { get; set; }
    }
}
