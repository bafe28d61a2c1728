/*
 * Stores and reads surveys. An EncuestaElemento ties a survey type to an element, and its answers
 * go in RespuestaEncuesta, linked to PreguntaEncuesta. Saving writes the header first and then its
 * answers under the header's id. Reading returns the newest header with its answers, and the
 * report flattens headers, questions and answers into one table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioEncuesta : RepositorioBase, IRepositorioEncuesta
    {
        /// <summary>
        /// Shared FROM clause with a leading space; callers append WHERE or further joins after it.
        /// </summary>
        const string respuestas = " FROM RespuestaEncuesta r JOIN PreguntaEncuesta p ON p.idPreguntaEncuesta = r.idPreguntaEncuesta";

        public IEnumerable<RespuestaEncuesta> listaPreguntas(TipoEncuesta tipoEncuesta, long idElemento)
        {
            // Every question of the survey type is returned, and the answer columns are NULL where
            // the element has no survey or no answer to that question.
            return consultar<RespuestaEncuesta>("SELECT p.idPreguntaEncuesta, p.pregunta, r.idRespuestaEncuesta, r.idEncuestaElemento, r.respuesta FROM PreguntaEncuesta p"
                + " LEFT JOIN EncuestaElemento e ON e.tipoEncuesta = p.tipoEncuesta AND e.idElemento = @idElemento"
                + " LEFT JOIN RespuestaEncuesta r ON r.idEncuestaElemento = e.idEncuestaElemento AND r.idPreguntaEncuesta = p.idPreguntaEncuesta"
                + " WHERE p.tipoEncuesta = @tipoEncuesta ORDER BY p.idPreguntaEncuesta", new { tipoEncuesta, idElemento });
        }

        public bool guardarPreguntaEncuesta(EncuestaElemento encuestaElemento, string usuario)
        {
            // The user and the current time are stamped on the header before it is added on the
            // LOCAL connection.
            encuestaElemento.usuario = usuario;
            encuestaElemento.fecha = DateTime.Now;
            agregar(encuestaElemento, TipoConexion.LOCAL);
            // Sends one parameter object per answer, each carrying the idEncuestaElemento read
            // after agregar.
            ejecutar("INSERT INTO RespuestaEncuesta (idEncuestaElemento, idPreguntaEncuesta, respuesta) VALUES (@idEncuestaElemento, @idPreguntaEncuesta, @respuesta)",
                encuestaElemento.respuestas.Select(r => new { encuestaElemento.idEncuestaElemento, r.idPreguntaEncuesta, r.respuesta }).ToList());
            // Success means the header got a positive id.
            return encuestaElemento.idEncuestaElemento > 0;
        }

        public EncuestaElemento obtenerEncuestaElemento(TipoEncuesta tipoEncuesta, long idElemento)
        {
            // When an element has several surveys of this type, the highest id is taken.
            var encuesta = leerPrimero<EncuestaElemento>("SELECT * FROM EncuestaElemento WHERE tipoEncuesta = @tipoEncuesta AND idElemento = @idElemento ORDER BY idEncuestaElemento DESC LIMIT 1",
                new { tipoEncuesta, idElemento });
            // The encuesta itself is passed as the parameters, so its idEncuestaElemento binds
            // @idEncuestaElemento.
            if (encuesta != null)
                encuesta.respuestas = consultar<RespuestaEncuesta>("SELECT r.*, p.pregunta" + respuestas + " WHERE r.idEncuestaElemento = @idEncuestaElemento ORDER BY p.idPreguntaEncuesta", encuesta);
            return encuesta;
        }

        public DataTable reporteEncuesta(DateTime fechaInicio, DateTime fechaFin, TipoEncuesta tipoEncuesta, TipoConexion tipoConexion)
        {
            // Returns one row per answer, ordered by survey and then by question; DATE() makes
            // both date limits whole days.
            return tabla("SELECT e.idEncuestaElemento, e.codigoElemento, e.idElemento, e.fecha, e.usuario, e.comentarios, p.pregunta, r.respuesta" + respuestas
                + " JOIN EncuestaElemento e ON e.idEncuestaElemento = r.idEncuestaElemento WHERE e.tipoEncuesta = @tipoEncuesta"
                + " AND DATE(e.fecha) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin) ORDER BY e.idEncuestaElemento, p.idPreguntaEncuesta",
                new { fechaInicio, fechaFin, tipoEncuesta }, tipoConexion);
        }

        public int validarEncuesta(string codigoElemento, int tipoEncuesta)
        {
            // Returns how many surveys exist for the code and type, not a yes or no.
            return primero<int>("SELECT COUNT(*) FROM EncuestaElemento WHERE codigoElemento = @codigoElemento AND tipoEncuesta = @tipoEncuesta", new { codigoElemento, tipoEncuesta });
        }
    }
}
