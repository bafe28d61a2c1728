/*
 * Remission line extended with cantidadEnviar, the quantity to send on a trip.
 */
namespace Common.Entities
{
    public class ProductoEnvio : ProductoRemision
    {
        public double cantidadEnviar { get; set; }
    }
}
