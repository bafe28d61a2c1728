using Common.ValueObjects;

namespace Common.Entities
{
    public class Produccion
    {
        public int idProduccion { get; set; }
        public FlujoPedido estatus { get; set; }
    }
}
