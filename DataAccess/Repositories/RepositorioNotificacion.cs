using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioNotificacion : IRepositorioNotificacion
    {
        public int actualizarSolicitudCancelacion(SolicitudCancelacion solicitudCancelacion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityAdd(Notificacion notificacion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityUpdate(Notificacion notificacion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int guardarSolicitudCancelacion(SolicitudCancelacion solicitudCancelacion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<SolicitudCancelacion> listaSolicitudesCancelacion(TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<Notificacion> notificaciones(DateTime fechaActual, List<TipoNotificacion> tipos)
        {
            throw new NotImplementedException();
        }

        public SolicitudCancelacion obtenerSolicitudCancelacion(Elemento elemento, long idElemento, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
