/*
 * One line of a Comprobante40, joined by idComprobante, with product and unit keys, description,
 * and decimal cantidad, valorUnitario and importe; importe is stored, not computed here.
 */
namespace Common.Facturacion40
{
    public class ComprobanteConcepto40
    {
        public string noIdentificacion { get; set; }
        public long idComprobanteConcepto { get; set; }
        public long idComprobante { get; set; }
        public string claveProdServ { get; set; }
        public string claveUnidad { get; set; }
        public string descripcion { get; set; }
        public decimal cantidad { get; set; }
        public decimal valorUnitario { get; set; }
        public decimal importe { get; set; }
    }
}
