namespace Common.FacturacionCommon
{
    public class CfdiUnidad
    {
    }
}
