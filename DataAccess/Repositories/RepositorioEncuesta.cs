using System;
using System.Collections.Generic;
using System.Data;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioEncuesta : IRepositorioEncuesta
    {
        public bool guardarPreguntaEncuesta(EncuestaElemento encuestaElemento, string usuario)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<RespuestaEncuesta> listaPreguntas(TipoEncuesta tipoEncuesta, long idElemento)
        {
            throw new NotImplementedException();
        }

        public EncuestaElemento obtenerEncuestaElemento(TipoEncuesta tipoEncuesta, long idElemento)
        {
            throw new NotImplementedException();
        }

        public DataTable reporteEncuesta(DateTime fechaInicio, DateTime fechaFin, TipoEncuesta tipoEncuesta, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int validarEncuesta(string codigoElemento, int tipoEncuesta)
        {
            throw new NotImplementedException();
        }
    }
}
