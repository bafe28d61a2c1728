namespace Common.FacturacionCommon
{
    public class CfdiEmisor
    {
        public int idEmisor { get; set; }
    }
}
