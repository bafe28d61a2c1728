/*
 * Declares Vale storage: find by a sample Vale or by referencia, insert, update, lookup by id, and
 * an existence check by origin id in two forms: a bool, or the Vale found for an
 * OrigenMovimientoFinanciero.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioVale
    {
        Vale buscar(Vale vale, TipoConexion tipoConexion);
        Vale buscarPorReferencia(string referencia, TipoConexion tipoConexion);
        long entityAdd(Vale vale, TipoConexion tipoConexion);
        long entityUpdate(Vale vale, TipoConexion tipoConexion);
        Vale valePorId(long idVale, TipoConexion tipoConexion);
        bool validarValeExistente(long idOrigen, TipoConexion tipoConexion);
        Vale validarValeExistente(long idOrigen, OrigenMovimientoFinanciero origen, TipoConexion tipoConexion);
    }
}
