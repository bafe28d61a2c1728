namespace Common.Entities
{
    public class TipoEquipo
    {
        public int idTipoEquipo { get; set; }
    }
}
