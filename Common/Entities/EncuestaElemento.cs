/*
 * Data-only record that ties a TipoEncuesta to an element by idElemento and codigoElemento.
 * Because respuestas starts as an empty list, answers can be added without a null check.
 */
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class EncuestaElemento
    {
        public long idEncuestaElemento { get; set; }
        public TipoEncuesta tipoEncuesta { get; set; }
        public long idElemento { get; set; }
        public string codigoElemento { get; set; }
        public string comentarios { get; set; }
        public string usuario { get; set; }
        public DateTime fecha { get; set; }
        public List<RespuestaEncuesta> respuestas { get; set; } = new List<RespuestaEncuesta>();
    }
}
