/*
 * Vale lookups and writes: by id, by referencia or by either, insert and update, and two checks
 * for a vale already issued from a given idOrigen.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioVale : RepositorioBase, IRepositorioVale
    {
        public Vale buscar(Vale vale, TipoConexion tipoConexion)
        {
            // Matches the id or the referencia. When they point at different vales, only the first
            // row leerPrimero yields comes back.
            return leerPrimero<Vale>("SELECT * FROM Vale WHERE idVale = @idVale OR referencia = @referencia", new { vale.idVale, vale.referencia }, tipoConexion);
        }

        public Vale buscarPorReferencia(string referencia, TipoConexion tipoConexion)
        {
            return leerPrimero<Vale>("SELECT * FROM Vale WHERE referencia = @referencia", new { referencia }, tipoConexion);
        }

        public long entityAdd(Vale vale, TipoConexion tipoConexion)
        {
            return agregar(vale, tipoConexion);
        }

        public long entityUpdate(Vale vale, TipoConexion tipoConexion)
        {
            return actualizar(vale, tipoConexion);
        }

        public Vale valePorId(long idVale, TipoConexion tipoConexion)
        {
            return leerPrimero<Vale>("SELECT * FROM Vale WHERE idVale = @idVale", new { idVale }, tipoConexion);
        }

        public bool validarValeExistente(long idOrigen, TipoConexion tipoConexion)
        {
            // Counts vales for the idOrigen across every origen, and returns true on one or more.
            return primero<int>("SELECT COUNT(*) FROM Vale WHERE idOrigen = @idOrigen", new { idOrigen }, tipoConexion) > 0;
        }

        public Vale validarValeExistente(long idOrigen, OrigenMovimientoFinanciero origen, TipoConexion tipoConexion)
        {
            // Unlike the overload above, the origen must match too, and the vale itself is
            // returned rather than a flag.
            return leerPrimero<Vale>("SELECT * FROM Vale WHERE idOrigen = @idOrigen AND origen = @origen", new { idOrigen, origen = (int)origen }, tipoConexion);
        }
    }
}
