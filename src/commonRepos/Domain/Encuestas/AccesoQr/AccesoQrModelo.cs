/*
 * Creates QR access records from sales and forwards validation, code saving, notification listing,
 * pending counts and code skipping to the QR repository. Apart from guardar, every method passes
 * its arguments straight through. None of them uses the inherited connection type.
 */
using Common.Cache;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class AccesoQrModelo : ModoConexion
    {
        IRepositorioAccesoQr repositorioAccesoQr;

        public AccesoQrModelo()
        {
            repositorioAccesoQr = new RepositorioAccesoQr();
        }

        /// <summary>
        /// Builds a record in state Creado from the sale's id, consecutive, trip number, branch and
        /// creating user, and takes the modifying user from the login cache. remision.flujo and
        /// remision.sucursal must not be null, or a NullReferenceException is thrown before
        /// anything is saved.
        /// </summary>
        public void guardar(Remision remision)
        {
            AccesoQr accesoQr = new AccesoQr()
            {
                idRemision = remision.idRemision,
                consecutivo = remision.consecutivo,
                numeroViaje = remision.flujo.numeroViaje,
                idSucursal = remision.sucursal.idSucursal,
                usuarioCreacion = remision.usuarioCreacion,
                usuarioModificacion = UsuarioLoginCache.username,
                estatus = EstatusQr.Creado
            };
            accesoQr = repositorioAccesoQr.guardar(accesoQr);
        }

        public int guardarCodigo(long idRemision, int numeroViaje, string usuarioModificacion)
        {
            return repositorioAccesoQr.guardarCodigo(idRemision, numeroViaje, usuarioModificacion);
        }

        //QR
        public AccesoQr validacion(AccesoQr acceso)
        {
            return repositorioAccesoQr.validacion(acceso);
        }

        public List<AccesoQr> listadoNotificaciones(string usuario, long idSucursal, List<string> areas)
        {
            return repositorioAccesoQr.listadoNotificaciones(usuario, idSucursal, areas);
        }

        public int cuantosCodigosPendientes(string usuario, long idSucursal, string tipo)
        {
            return repositorioAccesoQr.cuantosCodigosPendientes(usuario, idSucursal, tipo);
        }

        public int omitirCodigo(long idAccesoQr, string usuarioModificacion, string tipo)
        {
            return repositorioAccesoQr.omitirCodigo(idAccesoQr, usuarioModificacion, tipo);
        }
    }
}
