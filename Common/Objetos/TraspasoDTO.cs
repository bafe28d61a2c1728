namespace Common.Objetos
{
    public class TraspasoDTO
    {
        public long idTraspaso { get; set; }
    }
}
