/*
 * Declares UsoInterno storage: find one by consecutive number and TipoUsoInterno, cancel one with
 * an int result, and insert returning a long id.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioUsoInterno
    {
        UsoInterno buscar(int consecutivo, TipoUsoInterno tipo, TipoConexion tipoConexion);
        int cancelarUsoInterno(UsoInterno usoInterno, TipoConexion tipoConexion);
        long entityAdd(UsoInterno usoInterno, TipoConexion tipoConexion);
    }
}
