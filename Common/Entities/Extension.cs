namespace Common.Entities
{
    public class Extension
    {
        public int idExtension { get; set; }
    }
}
