/*
 * Declares the CalendarioConteo repository contract: add and update return a long, and
 * listadoCalendario returns one CalendarioConteo, not a collection.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCalendarioConteo
    {
        long entityAdd(CalendarioConteo calendarioConteo, TipoConexion tipoConexion);
        long entityUpdate(CalendarioConteo calendarioConteo, TipoConexion tipoConexion);
        CalendarioConteo listadoCalendario(CalendarioConteo calendarioConteo, TipoConexion tipoConexion);
    }
}
