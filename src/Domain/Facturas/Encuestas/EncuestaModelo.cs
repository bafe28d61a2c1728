/*
 * Reads and stores survey questions and answers for an element, validates survey codes and builds
 * a date-range survey report. Each method forwards to the survey repository created in the
 * constructor. Only the report passes the inherited connection type; the other calls leave the
 * choice of connection to the repository.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class EncuestaModelo : ModoConexion
    {
        IRepositorioEncuesta repositorioEncuesta;

        public EncuestaModelo()
        {
            repositorioEncuesta = new RepositorioEncuesta();
        }

        public IEnumerable<RespuestaEncuesta> listaPreguntas(TipoEncuesta tipoEncuesta, long idElemento)
        {
            return repositorioEncuesta.listaPreguntas(tipoEncuesta, idElemento);
        }

        public bool guardarPreguntaEncuesta(EncuestaElemento encuestaElemento, string usuario)
        {
            return repositorioEncuesta.guardarPreguntaEncuesta(encuestaElemento, usuario);
        }

        public EncuestaElemento obtenerEncuestaElemento(TipoEncuesta tipoEncuesta, long idElemento)
        {
            return repositorioEncuesta.obtenerEncuestaElemento(tipoEncuesta, idElemento);
        }

        /// <summary>
        /// Returns an untyped DataTable whose columns come from the repository query for the given
        /// survey type and date range.
        /// </summary>
        public System.Data.DataTable reporteEncuesta(System.DateTime fechaInicio, System.DateTime fechaFin, TipoEncuesta tipoEncuesta)
        {
            return repositorioEncuesta.reporteEncuesta(fechaInicio,fechaFin,tipoEncuesta, tipoConexion);
        }

        public int validarEncuesta(string codigoElemento, int tipoEncuesta)
        {
            return repositorioEncuesta.validarEncuesta(codigoElemento, tipoEncuesta);
        }
    }
}
