/*
 * Two guardarMovimientosEnTaller overloads, one for an OrdenTaller step and one for UsoInterno,
 * plus one for Orden; all three take TipoConexion.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioAjustesTaller
    {
        int guardarMovimientosEnTaller(OrdenTallerEnTaller tallerEnTaller, OrdenTaller ordenTaller, TipoConexion tipoConexion);
        int guardarMovimientosEnTaller(UsoInterno usoInterno, TipoConexion tipoConexion);
        int guardarMovimientosOrdenSurtida(Orden orden, TipoConexion tipoConexion);
    }
}
