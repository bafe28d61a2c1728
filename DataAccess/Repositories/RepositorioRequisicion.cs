using System;
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioRequisicion : IRepositorioRequisicion
    {
        public int actualizarNumeroImpresion(Requisicion requisicion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int asignarChofer(Requisicion requisicion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Requisicion buscar(Requisicion requisicion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Requisicion buscarPorIdOrigen(long idOrigen, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityUpdate(Requisicion requisicion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int guardar(Requisicion requisicion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<CatalogoRequisicion> obtenerRequisiciones(DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int regresarEstatus(Requisicion requisicion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
