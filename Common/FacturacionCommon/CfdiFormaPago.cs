namespace Common.FacturacionCommon
{
    public class CfdiFormaPago
    {
    }
}
