namespace Common.Entities
{
    public class Area
    {
        public int idArea { get; set; }
    }
}
