namespace Common.FacturacionCommon
{
    public class CfdiExportacion
    {
    }
}
