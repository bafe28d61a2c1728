namespace Common.Facturacion40
{
    public class Comprobante40
    {
    }
}
