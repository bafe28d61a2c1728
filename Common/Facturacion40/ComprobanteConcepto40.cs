namespace Common.Facturacion40
{
    public class ComprobanteConcepto40
    {
        public string noIdentificacion { get; set; }
        public string descripcion { get; set; }
        public decimal cantidad { get; set; }
        public decimal valorUnitario { get; set; }
        public decimal importe { get; set; }
    }
}
