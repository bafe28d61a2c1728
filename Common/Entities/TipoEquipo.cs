namespace Common.Entities
{
    public class TipoEquipo
    {
        public long idTipoEquipo { get; set; }
    }
}
