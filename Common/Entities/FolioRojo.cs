namespace Common.Entities
{
    public class FolioRojo
    {
        public long idFolioRojo { get; set; }
    }
}
