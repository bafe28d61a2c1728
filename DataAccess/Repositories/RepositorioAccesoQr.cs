using Common.Entities;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioAccesoQr : IRepositorioAccesoQr
    {
        public int cuantosCodigosPendientes(string usuario, long idSucursal, string tipo)
        {
            throw new System.NotImplementedException();
        }

        public AccesoQr guardar(AccesoQr accesoQr)
        {
            throw new System.NotImplementedException();
        }

        public int guardarCodigo(long idRemision, int numeroViaje, string usuarioModificacion)
        {
            throw new System.NotImplementedException();
        }

        public List<AccesoQr> listadoNotificaciones(string usuario, long idSucursal, List<string> areas)
        {
            throw new System.NotImplementedException();
        }

        public int omitirCodigo(long idAccesoQr, string usuarioModificacion, string tipo)
        {
            throw new System.NotImplementedException();
        }

        public AccesoQr validacion(AccesoQr acceso)
        {
            throw new System.NotImplementedException();
        }
    }
}
