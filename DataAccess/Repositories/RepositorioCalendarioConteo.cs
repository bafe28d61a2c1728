using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioCalendarioConteo : IRepositorioCalendarioConteo
    {
        public long entityAdd(CalendarioConteo calendarioConteo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(CalendarioConteo calendarioConteo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public CalendarioConteo listadoCalendario(CalendarioConteo calendarioConteo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
