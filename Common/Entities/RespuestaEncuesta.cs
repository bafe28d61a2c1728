/*
 * One survey answer, linking idEncuestaElemento and idPreguntaEncuesta and storing the question
 * text next to the answer.
 */
namespace Common.Entities
{
    public class RespuestaEncuesta
    {
        public long idRespuestaEncuesta { get; set; }
        public long idEncuestaElemento { get; set; }
        public long idPreguntaEncuesta { get; set; }
        public string pregunta { get; set; }
        public string respuesta { get; set; }
    }
}
