using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioDiaExtra : IRepositorioDiaExtra
    {
        public DiaExtra diaExtraPorId(long idDiaExtra, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityAdd(DiaExtra diaExtra, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityUpdate(DiaExtra diaExtra, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<DiaExtra> listadoDiasExtra(DateTime fechaInicio, DateTime fechaFin, EstatusDiaExtra estatus, bool porEstatus, bool porFechaDiaExtra, bool porFechaNomina, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public bool validaDiaExtraExistente(long idEmpleado, DateTime fechaDiaExtra, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
