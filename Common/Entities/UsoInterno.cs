using Common.ValueObjects;

namespace Common.Entities
{
    public class UsoInterno
    {
        public TipoUsoInterno tipo { get; set; }
    }
}
