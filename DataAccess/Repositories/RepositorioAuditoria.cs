using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioAuditoria : IRepositorioAuditoria
    {
        public long entityAdd(Auditoria auditoria, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
