/*
 * Transfer id, consecutivo, and origin and destination branch ids; shared by both traspaso methods
 * of IRepositorioAjustesAlmacen.
 */
namespace Common.Objetos
{
    public class TraspasoDTO
    {
        public long idTraspaso { get; set; }
        public int consecutivo { get; set; }
        public long idSucursalOrigen { get; set; }
        public long idSucursalDestino { get; set; }
    }
}
