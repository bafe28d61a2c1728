/*
 * Declares the survey contract: saving an EncuestaElemento with a user name, reading its questions
 * and its element by TipoEncuesta and element id, a date-range report and a validation by code.
 * Only reporteEncuesta takes a TipoConexion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioEncuesta
    {
        bool guardarPreguntaEncuesta(EncuestaElemento encuestaElemento, string usuario);
        IEnumerable<RespuestaEncuesta> listaPreguntas(TipoEncuesta tipoEncuesta, long idElemento);
        EncuestaElemento obtenerEncuestaElemento(TipoEncuesta tipoEncuesta, long idElemento);
        DataTable reporteEncuesta(DateTime fechaInicio, DateTime fechaFin, TipoEncuesta tipoEncuesta, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the survey type as an int, while the other members take the TipoEncuesta enum.
        /// </summary>
        int validarEncuesta(string codigoElemento, int tipoEncuesta);
    }
}
