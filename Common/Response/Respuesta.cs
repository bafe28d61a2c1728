/*
 * Response envelope with a Mensage string, an int Exito code and a Documento payload.
 */
using Common.Contpaqi;

namespace Common.Response
{
    public class Respuesta
    {
        public string Mensage { get; set; }
        public int Exito { get; set; }
        public Documento Data { get; set; }
    }
}
