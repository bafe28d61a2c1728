/*
 * Declares read by sucursal id and update of the ImpresionSucursal record.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioImpresionSucursal
    {
        /// <summary>
        /// The read takes no TipoConexion; only the update does.
        /// </summary>
        ImpresionSucursal datosImpresionSucursal(long idSucursal);
        long entityUpdate(ImpresionSucursal impresionSucursal, TipoConexion tipoConexion);
    }
}
