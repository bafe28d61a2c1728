/*
 * Pairs a usuario string with a codigoConcepto string under an id.
 */
namespace Common.Entities
{
    public class UsuarioConcepto
    {
        public long idUsuarioConcepto { get; set; }
        public string usuario { get; set; }
        public string codigoConcepto { get; set; }
    }
}
