/*
 * Keeps QR access codes in AccesoQr through a status flow: guardar inserts a row, guardarCodigo
 * gives it a code and moves Creado to Generado, validacion moves Generado to Validado, and
 * omitirCodigo moves Creado or Generado to Omitido. Each update requires the prior status in its
 * WHERE, so repeating a step changes no rows. The pending queries share one filter on creator,
 * branch and a status of Creado or Generado.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioAccesoQr : RepositorioBase, IRepositorioAccesoQr
    {
        const string pendientes = " FROM AccesoQr WHERE usuarioCreacion = @usuario AND idSucursal = @idSucursal AND estatus IN (@creado, @generado)";

        public AccesoQr guardar(AccesoQr accesoQr)
        {
            agregar(accesoQr, TipoConexion.LOCAL);
            return accesoQr;
        }

        public int guardarCodigo(long idRemision, int numeroViaje, string usuarioModificacion)
        {
            // The code is the first 12 characters of a dash-free MySQL UUID, upper-cased; a second
            // call finds no Creado row and keeps the first code.
            return ejecutar("UPDATE AccesoQr SET codigo = UPPER(LEFT(REPLACE(UUID(), '-', ''), 12)), estatus = @generado, usuarioModificacion = @usuarioModificacion"
                + " WHERE idRemision = @idRemision AND numeroViaje = @numeroViaje AND estatus = @creado",
                new { idRemision, numeroViaje, usuarioModificacion, generado = EstatusQr.Generado, creado = EstatusQr.Creado });
        }

        public AccesoQr validacion(AccesoQr acceso)
        {
            int validados = ejecutar("UPDATE AccesoQr SET estatus = @validado, usuarioModificacion = @usuarioModificacion WHERE codigo = @codigo AND idSucursal = @idSucursal AND estatus = @generado",
                new { acceso.codigo, acceso.idSucursal, acceso.usuarioModificacion, validado = EstatusQr.Validado, generado = EstatusQr.Generado });
            // Null when the code is unknown at that branch or not Generado; otherwise the row is
            // read again to return its stored state.
            return validados == 0 ? null : leerPrimero<AccesoQr>("SELECT * FROM AccesoQr WHERE codigo = @codigo AND idSucursal = @idSucursal", acceso);
        }

        public List<AccesoQr> listadoNotificaciones(string usuario, long idSucursal, List<string> areas)
        {
            return leer<AccesoQr>("SELECT *" + pendientes + " AND tipo IN @areas ORDER BY idAccesoQr",
                new { usuario, idSucursal, areas, creado = EstatusQr.Creado, generado = EstatusQr.Generado });
        }

        public int cuantosCodigosPendientes(string usuario, long idSucursal, string tipo)
        {
            return primero<int>("SELECT COUNT(*)" + pendientes + " AND tipo = @tipo",
                new { usuario, idSucursal, tipo, creado = EstatusQr.Creado, generado = EstatusQr.Generado });
        }

        public int omitirCodigo(long idAccesoQr, string usuarioModificacion, string tipo)
        {
            return ejecutar("UPDATE AccesoQr SET estatus = @omitido, usuarioModificacion = @usuarioModificacion WHERE idAccesoQr = @idAccesoQr AND tipo = @tipo AND estatus IN (@creado, @generado)",
                new { idAccesoQr, usuarioModificacion, tipo, omitido = EstatusQr.Omitido, creado = EstatusQr.Creado, generado = EstatusQr.Generado });
        }
    }
}
