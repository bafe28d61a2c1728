/*
 * Declares configuration access for the TipoEquipo record, email configuration by codigo, and
 * sucursal emails. No member takes a TipoConexion, and the TipoEquipo writes return an int.
 */
using System.Collections.Generic;
using Common.Entities;

namespace DataAccess.Contracts
{
    public interface IRepositorioConfiguracion
    {
        int actualizarTipoEquipo(TipoEquipo tipoEquipo);
        ConfiguracionCorreo configuracionCorreo(string codigo);
        List<CorreoSucursal> correosSucursal(long idSucursal);
        int guardarTipoEquipo(TipoEquipo tipoEquipo);
        TipoEquipo obtenerServidor();
        TipoEquipo obtenerTipoEquipo();
    }
}
