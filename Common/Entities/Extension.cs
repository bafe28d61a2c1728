namespace Common.Entities
{
    public class Extension
    {
        public long idExtension { get; set; }
    }
}
