namespace Common.FacturacionCommon
{
    public class CfdiEmisor
    {
        public long idEmisor { get; set; }
    }
}
