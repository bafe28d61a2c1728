/*
 * Inserts one audit event and returns its new id.
 */
using Common.Cache;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioAuditoria : RepositorioBase, IRepositorioAuditoria
    {
        public long entityAdd(Auditoria auditoria, TipoConexion tipoConexion)
        {
            // The user comes from UsuarioLoginCache, not from the Auditoria object, and fecha
            // comes from the database clock.
            return insertar(
                "INSERT INTO Auditoria (evento, impresora, usuarioAutorizacion, usuario, fecha) VALUES (@evento, @impresora, @usuarioAutorizacion, @usuario, NOW())",
                new { auditoria.evento, auditoria.impresora, auditoria.usuarioAutorizacion, usuario = UsuarioLoginCache.username }, tipoConexion);
        }
    }
}
