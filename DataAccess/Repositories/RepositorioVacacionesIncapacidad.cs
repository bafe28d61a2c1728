using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioVacacionesIncapacidad : IRepositorioVacacionesIncapacidad
    {
        public long entityAdd(VacacionesIncapacidad vacacionesIncapacidad, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityUpdate(VacacionesIncapacidad vacacionesIncapacidad, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<VacacionesIncapacidad> listadoVacaciones(long idVacacionesIncapacidad, long idSucursal, DateTime fechaInicio, bool esValidacion, Nomina nomina, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public VacacionesIncapacidad vacacionesIncapacidadPorId(long idPrestamo, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
