using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioImpresionSucursal : IRepositorioImpresionSucursal
    {
        public ImpresionSucursal datosImpresionSucursal(long idSucursal)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(ImpresionSucursal impresionSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
