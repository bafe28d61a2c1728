/*
 * Three strings: evento, impresora and usuarioAutorizacion, with no ids or dates.
 */
namespace Common.Entities
{
    public class Auditoria
    {
        public string evento { get; set; }
        public string impresora { get; set; }
        public string usuarioAutorizacion { get; set; }
    }
}
