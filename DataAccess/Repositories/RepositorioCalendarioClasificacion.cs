using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System.Data;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioCalendarioClasificacion : IRepositorioCalendarioClasificacion
    {
        public void actualizarClasificacionPorcentaje(double porcentajeClasificacion, int clasificacionActual, string nombreClasificacion, long idProductoAct, long idSucursalAct, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int eliminarCalendarioCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(CalendarioClasificacion calendarioClasificacion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CalendarioClasificacion> entityList()
        {
            throw new System.NotImplementedException();
        }

        public int guardarCalendarioCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<CalendarioCompras> listaCalendarioCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public CalendarioCompras obtenerCalendarioCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public CalendarioClasificacion obtenerUltimaClasificacion(TipoConexion local)
        {
            throw new System.NotImplementedException();
        }

        public DataTable procesarInformacion(CalendarioClasificacion calendarioClasificacion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public DataTable proveedorCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
