/*
 * Six members over AccesoQr records, keyed by user name, branch id, remission id or idAccesoQr;
 * none takes a TipoConexion, unlike the other repository contracts here.
 */
using System.Collections.Generic;
using Common.Entities;

namespace DataAccess.Contracts
{
    public interface IRepositorioAccesoQr
    {
        int cuantosCodigosPendientes(string usuario, long idSucursal, string tipo);
        AccesoQr guardar(AccesoQr accesoQr);
        int guardarCodigo(long idRemision, int numeroViaje, string usuarioModificacion);
        List<AccesoQr> listadoNotificaciones(string usuario, long idSucursal, List<string> areas);
        int omitirCodigo(long idAccesoQr, string usuarioModificacion, string tipo);
        AccesoQr validacion(AccesoQr acceso);
    }
}
