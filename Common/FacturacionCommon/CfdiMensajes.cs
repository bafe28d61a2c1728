namespace Common.FacturacionCommon
{
    public class CfdiMensajes
    {
    }
}
