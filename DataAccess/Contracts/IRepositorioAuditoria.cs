/*
 * Single member: adds an Auditoria over a TipoConexion, returning long.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioAuditoria
    {
        long entityAdd(Auditoria auditoria, TipoConexion tipoConexion);
    }
}
