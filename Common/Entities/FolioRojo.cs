namespace Common.Entities
{
    public class FolioRojo
    {
        public int idFolioRojo { get; set; }
    }
}
