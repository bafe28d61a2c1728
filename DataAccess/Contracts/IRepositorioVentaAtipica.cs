/*
 * Declares VentaAtipica storage: insert returning a long id, and a lookup of the existing record
 * for an element id.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioVentaAtipica
    {
        long entityAdd(VentaAtipica ventaAtipica, TipoConexion tipoConexion);
        VentaAtipica validarVentaAtipicaExistente(long idElemento, TipoConexion tipoConexion);
    }
}
