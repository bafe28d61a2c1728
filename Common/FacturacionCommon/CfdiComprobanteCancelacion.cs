namespace Common.FacturacionCommon
{
    public class CfdiComprobanteCancelacion
    {
    }
}
