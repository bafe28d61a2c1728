/*
 * VentaAtipica access: an insert, and a lookup that returns the first row matching an idElemento.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioVentaAtipica : RepositorioBase, IRepositorioVentaAtipica
    {
        public long entityAdd(VentaAtipica ventaAtipica, TipoConexion tipoConexion)
        {
            return agregar(ventaAtipica, tipoConexion);
        }

        public VentaAtipica validarVentaAtipicaExistente(long idElemento, TipoConexion tipoConexion)
        {
            // Only idElemento is matched; if several rows share it, the first row leerPrimero
            // yields is returned.
            return leerPrimero<VentaAtipica>("SELECT * FROM VentaAtipica WHERE idElemento = @idElemento", new { idElemento }, tipoConexion);
        }
    }
}
