namespace Common.FacturacionCommon
{
    public class CfdiRegimen
    {
    }
}
