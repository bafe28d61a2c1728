namespace Common.FacturacionCommon
{
    public class CfdiMotivoCancelacion
    {
    }
}
