/*
 * Records an audit entry built from an event text, an optional printer name and an optional
 * authorization, and stores it through the audit repository using the inherited tipoConexion. When
 * the authorization is present and marked authorized, the authorizing user is stored and any
 * reason or requesting user is appended to the event text. Every event ends with the application
 * version.
 */
namespace Domain.Models
{
    using Common.Entities;
    using Common.Objetos;
    using DataAccess.Contracts;
    using DataAccess.Repositories;

    public class AuditoriaModelo : ModoConexion
    {
        private IRepositorioAuditoria repositorioAuditoria;

        public AuditoriaModelo()
        {
            repositorioAuditoria = new RepositorioAuditoria();
        }

        public long guardar(CancelacionDTO autorizacion, string evento, string impresora = "")
        {
            Auditoria auditoria = new Auditoria();
            auditoria.evento = evento;
            auditoria.impresora = impresora;
            // A null authorization and an unauthorized one are handled the same way: no
            // authorizing user is set and no reason or requester is appended.
            if (autorizacion != null && autorizacion.autorizado)
            {
                auditoria.usuarioAutorizacion = autorizacion.usuario;
                // Reasons that are empty or only whitespace are skipped, but a non-blank reason is
                // appended untrimmed.
                if (autorizacion.motivo != null && autorizacion.motivo.Trim().Length > 0)
                {
                    auditoria.evento += ", Motivo: " + autorizacion.motivo;
                }
                if (autorizacion.usuarioSolicita != null && autorizacion.usuarioSolicita.Trim().Length > 0)
                {
                    auditoria.evento += ", Solicita: " + autorizacion.usuarioSolicita;
                }
            }
            // For example, event "Cancelación" with reason "error" ends up as "Cancelación,
            // Motivo: error, [Versión: <VERSION_APP>]".
            auditoria.evento += ", [Versión: " + Common.Cache.UsuarioLoginCache.VERSION_APP + "]";
            return repositorioAuditoria.entityAdd(auditoria, this.tipoConexion);
        }
    }
}
