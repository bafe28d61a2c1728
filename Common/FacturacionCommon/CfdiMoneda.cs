namespace Common.FacturacionCommon
{
    public class CfdiMoneda
    {
    }
}
