/*
 * Reads the ImpresionSucursal row of one branch and updates it. The read takes no TipoConexion
 * while the update does, and the read returns only the first row for the branch.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioImpresionSucursal : RepositorioBase, IRepositorioImpresionSucursal
    {
        public ImpresionSucursal datosImpresionSucursal(long idSucursal)
        {
            return leerPrimero<ImpresionSucursal>("SELECT * FROM ImpresionSucursal WHERE idSucursal = @idSucursal", new { idSucursal });
        }

        public long entityUpdate(ImpresionSucursal impresionSucursal, TipoConexion tipoConexion)
        {
            return actualizar(impresionSucursal, tipoConexion);
        }
    }
}
