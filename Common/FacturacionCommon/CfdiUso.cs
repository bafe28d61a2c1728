namespace Common.FacturacionCommon
{
    public class CfdiUso
    {
    }
}
