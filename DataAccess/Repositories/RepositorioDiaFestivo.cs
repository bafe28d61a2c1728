using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioDiaFestivo : IRepositorioDiaFestivo
    {
        public DiaFestivo diaFestivo(long idDiaFestivo, DateTime fecha, bool buscarPorFecha, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<DiaFestivo> diasFestivos(int anio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityAdd(DiaFestivo diaFestivo, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityUpdate(DiaFestivo diaFestivo, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
