namespace Common.Entities
{
    public class CamionServicio
    {
        public int idServicioCamion { get; set; }
    }
}
