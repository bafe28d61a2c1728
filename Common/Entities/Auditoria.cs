namespace Common.Entities
{
    public class Auditoria
    {
        public string evento { get; set; }
        public string impresora { get; set; }
        public Usuario usuarioAutorizacion { get; set; }
    }
}
