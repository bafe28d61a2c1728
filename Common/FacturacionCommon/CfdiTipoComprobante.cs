namespace Common.FacturacionCommon
{
    public class CfdiTipoComprobante
    {
    }
}
