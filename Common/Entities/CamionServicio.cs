namespace Common.Entities
{
    public class CamionServicio
    {
        public long idServicioCamion { get; set; }
    }
}
