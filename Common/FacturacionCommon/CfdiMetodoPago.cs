namespace Common.FacturacionCommon
{
    public class CfdiMetodoPago
    {
    }
}
