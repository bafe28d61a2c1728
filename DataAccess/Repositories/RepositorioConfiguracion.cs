/*
 * Keeps per-machine settings: TipoEquipo rows are read and written on the LOCAL connection, found
 * by this machine's name or by the SERVIDOR type, and mail settings are read by code or by
 * sucursal.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioConfiguracion : RepositorioBase, IRepositorioConfiguracion
    {
        public int actualizarTipoEquipo(TipoEquipo tipoEquipo)
        {
            // The long from actualizar is narrowed to int for this method's return type; agregar
            // in guardarTipoEquipo is cast the same way.
            return (int)actualizar(tipoEquipo, TipoConexion.LOCAL);
        }

        public ConfiguracionCorreo configuracionCorreo(string codigo)
        {
            return leerPrimero<ConfiguracionCorreo>("SELECT * FROM ConfiguracionCorreo WHERE codigo = @codigo", new { codigo });
        }

        public List<CorreoSucursal> correosSucursal(long idSucursal)
        {
            return leer<CorreoSucursal>("SELECT * FROM CorreoSucursal WHERE idSucursal = @idSucursal ORDER BY correo", new { idSucursal });
        }

        public int guardarTipoEquipo(TipoEquipo tipoEquipo)
        {
            return (int)agregar(tipoEquipo, TipoConexion.LOCAL);
        }

        public TipoEquipo obtenerServidor()
        {
            // When there are several SERVIDOR rows, the one with the highest idTipoEquipo is
            // returned.
            return leerPrimero<TipoEquipo>("SELECT * FROM TipoEquipo WHERE tipo = 'SERVIDOR' ORDER BY idTipoEquipo DESC");
        }

        public TipoEquipo obtenerTipoEquipo()
        {
            // Matches the name of the machine running the code; if the name appears more than
            // once, the newest id comes first.
            return leerPrimero<TipoEquipo>("SELECT * FROM TipoEquipo WHERE nombreEquipo = @nombreEquipo ORDER BY idTipoEquipo DESC",
                new { nombreEquipo = Environment.MachineName });
        }
    }
}
